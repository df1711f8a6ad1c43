/*
 * Carries a file name and a START, END or ERROR status for download progress events.
 */
namespace Solnodor.BririnexPack.ZenteRex.ModPacks {
	public class DownloadEventArgs : EventArgs {

		public DownloadEventArgs(string filename, Status status) {
			FileName = filename;
			State = status;
		}

		public string FileName { get; set; }

		public Status State { get; set; }

		public enum Status {
			START = 0,
			END = 1,
			ERROR = 2
		}
	}
}
