/*
 * Wraps the Modrinth API behind one lazily created shared instance: the constructor configures a
 * library client with a fixed user agent and the base URL, GetURIForFile resolves a SHA-1 hash to
 * a download URL through that client, and GetElementFromVersion fetches a version's raw JSON over
 * a fresh HttpClient and maps its first file into a pack element.
 */
using Modrinth;
using Modrinth.Exceptions;
using Modrinth.Models;
using Modrinth.Models.Enums;
using System.Net;
using System.Text.Json.Nodes;

namespace Solnodor.BririnexPack.ZenteRex.IO {
	public class ModrinthAPIClient {

		private readonly ModrinthClient _client;
		// MODRINTH_API_URL points the client at another API, e.g. a local stand-in.
		private readonly string _baseUrl = Environment.GetEnvironmentVariable("MODRINTH_API_URL") ?? "https://api.modrinth.com/v2";
		private static ModrinthAPIClient _instance = null;
		private static readonly object _lock = new object();

		/// <summary>
		/// ⚠️ Please use the <code>GetInstance</code> method. ⚠️
		/// </summary>
		public ModrinthAPIClient() {
			var config = new ModrinthClientConfig { UserAgent = "BririnexPack", BaseUrl = _baseUrl };
			_client = new ModrinthClient(config);
		}

		public static ModrinthAPIClient GetInstance() {
			if (_instance == null) {
				// The second null check inside the lock stops two threads that both passed the
				// outer check from each building an instance.
				lock (_lock) {
					if (_instance == null) {
						_instance = new ModrinthAPIClient();
					}
				}
			}
			return _instance;
		}

		/// <summary>
		/// Fetches the URL for the file with the provided hash.
		/// </summary>
		/// <param name="fileHash">Hash of the searched file</param>
		/// <returns>Returns <code>null</code> if the file hasn't been found</returns>
		public async Task<string> GetURIForFile(string fileHash) {
			try {
				Modrinth.Models.Version version = await _client.VersionFile.GetVersionByHashAsync(fileHash, HashAlgorithm.Sha1);
				// First throws if no listed file carries this exact SHA-1, and that exception is
				// not caught below.
				return version.Files.First(f => f.Hashes.Sha1 == fileHash).Url;
			} 

			catch (ModrinthApiException e) when (e.Response.StatusCode == HttpStatusCode.NotFound) { return null; }
			
		}


		public async Task<PackInfo.ModrinthElement> GetElementFromVersion (string version) {
			
			PackInfo.ModrinthElement element = new PackInfo.ModrinthElement();
			using var httpClient = new HttpClient();
			using var response = await httpClient.GetAsync(_baseUrl + "/version/" + version);
			response.EnsureSuccessStatusCode();

			JsonNode jsonNode = JsonNode.Parse(await response.Content.ReadAsStringAsync());


			// Only the first entry of files is read, for both the file name and the checksum.
			element.FileName = jsonNode["files"][0]["filename"].GetValue<string>();
			element.Name = jsonNode["name"].GetValue<string>();
			element.Subfolder = "mods";
			element.ProjectId = jsonNode["project_id"].GetValue<string>();
			element.VersionId = jsonNode["id"].GetValue<string>();
			element.Checksum = jsonNode["files"][0]["hashes"]["sha1"].GetValue<string>();

			return element;
		}
	}
}
