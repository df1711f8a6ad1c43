/*
 * Runs the entry point of Program's assembly on a background task, giving it versions.json and a
 * fixed local URL, and waits until that port accepts connections. It then sets MODRINTH_API_URL
 * and takes the shared ModrinthAPIClient, which both tests use for lookups.
 */
using System.Net.Sockets;
using Solnodor.BririnexPack.ZenteRex.IO;
using Xunit;

namespace Solnodor.BririnexPack.ZenteRex.Tests {
	public class ModrinthAPIClientTests {
		/// <summary>
		/// Static, so the server starts once for the class and both tests share it.
		/// </summary>
		private static readonly ModrinthAPIClient _client = Start();

		private static ModrinthAPIClient Start() {
			string[] args = { "--versions", Path.Combine(AppContext.BaseDirectory, "versions.json"), "--urls", "http://127.0.0.1:5187" };
			Task.Run(() => typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { args }));
			// Tries up to 100 times, 100 ms apart (about 10 s). If the port never opens, setup
			// still goes on and the tests fail on their requests.
			for (int i = 0; i < 100; i++) {
				try { new TcpClient("127.0.0.1", 5187).Dispose(); break; } catch (SocketException) { Thread.Sleep(100); }
			}
			Environment.SetEnvironmentVariable("MODRINTH_API_URL", "http://127.0.0.1:5187/v2");
			return ModrinthAPIClient.GetInstance();
		}

		[Fact]
		public async Task GetURIForFile_GivesTheUrlOfTheFileWithThatHash() {
			Assert.Equal("https://cdn.example/sample-sources.jar", await _client.GetURIForFile("28b6780b66de40ccfdd5d95115ef9cb7bfbf394d"));
			Assert.Null(await _client.GetURIForFile("unknown"));
		}

		[Fact]
		public async Task GetElementFromVersion_ReadsTheVersionAndItsFirstFile() {
			var e = await _client.GetElementFromVersion("vSample1");
			Assert.Equal(
				new[] { "sample.jar", "Sample 1.0", "mods", "pSample1", "vSample1", "46f28b492c761302054c50a182bd051769d4fd4f" },
				new[] { e.FileName, e.Name, e.Subfolder, e.ProjectId, e.VersionId, e.Checksum });
			await Assert.ThrowsAsync<HttpRequestException>(() => _client.GetElementFromVersion("unknown"));
		}
	}
}
