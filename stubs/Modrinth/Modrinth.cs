// Stand-in for the NuGet package Modrinth.Net, which the registry here does not serve: only the
// members that ZenteRex calls, sending their requests to the Modrinth API at BaseUrl.
using System.Net.Http.Json;
using Modrinth.Exceptions;
using Modrinth.Models.Enums;

namespace Modrinth {
	/// <summary>
	/// BaseUrl has no default in this stub, unlike Modrinth.Net's config, which uses the public
	/// Modrinth API when it is left unset.
	/// </summary>
	public class ModrinthClientConfig {
		public string UserAgent { get; set; }
		public string BaseUrl { get; set; }
	}

	public class ModrinthClient(ModrinthClientConfig config) {
		public VersionFileEndpoint VersionFile { get; } = new(config);
	}

	public class VersionFileEndpoint(ModrinthClientConfig config) {
		private readonly HttpClient _http = new() { DefaultRequestHeaders = { { "User-Agent", config.UserAgent } } };

		public async Task<Models.Version> GetVersionByHashAsync(string hash, HashAlgorithm algorithm) {
			var response = await _http.GetAsync($"{config.BaseUrl}/version_file/{hash}?algorithm={algorithm.ToString().ToLowerInvariant()}");
			if (!response.IsSuccessStatusCode) throw new ModrinthApiException(response);
			return await response.Content.ReadFromJsonAsync<Models.Version>();
		}
	}
}

namespace Modrinth.Exceptions {
	public class ModrinthApiException(HttpResponseMessage response) : Exception {
		public HttpResponseMessage Response { get; } = response;
	}
}

namespace Modrinth.Models {
	public class Version { public File[] Files { get; set; } }

	public class File {
		public string Url { get; set; }
		public FileHashes Hashes { get; set; }
	}

	public class FileHashes { public string Sha1 { get; set; } }
}

namespace Modrinth.Models.Enums {
	public enum HashAlgorithm { Sha1 }
}
