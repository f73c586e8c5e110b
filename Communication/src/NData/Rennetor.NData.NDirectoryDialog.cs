/*
 * Data for a directory picker dialog; its title, start location and description all start as empty
 * strings.
 */
namespace Rennetor.NData {
    public class NDirectoryDialog : NDialog {
        public string Title {get;set;}
        public string StartLocation{get;set;}
		public string Description { get; set; }

        public NDirectoryDialog():base() {
            this.StartLocation = "";
            this.Title = "";
            this.Description = "";
        }
    }
}
