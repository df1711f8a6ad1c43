namespace Solnodor.BririnexPack.ZenteRex {
	/// <summary>
	/// What a mod pack holds.
	/// </summary>
	public class PackInfo {
		/// <summary>
		/// A file of the pack that comes from Modrinth.
		/// </summary>
		public class ModrinthElement {
			public string FileName { get; set; }
			public string Name { get; set; }
			public string Subfolder { get; set; }
			public string ProjectId { get; set; }
			public string VersionId { get; set; }
			public string Checksum { get; set; }
		}
	}
}
