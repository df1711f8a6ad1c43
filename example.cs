#:project src/ZenteRex.csproj
#:property PublishAot=false
// Prints the Modrinth element of each version id given, then the URL of its file.
using Solnodor.BririnexPack.ZenteRex.IO;

var client = ModrinthAPIClient.GetInstance();
foreach (var id in args) {
	var e = await client.GetElementFromVersion(id);
	Console.WriteLine($"{e.Name} ({e.ProjectId}/{e.VersionId}): {e.Subfolder}/{e.FileName}, SHA-1 {e.Checksum}");
	Console.WriteLine(await client.GetURIForFile(e.Checksum));
}
