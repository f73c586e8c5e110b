/*
 * Data holder for an application method error, with title, entity path, node, tooltip, class,
 * method and line, all as strings.
 */
namespace Rennetor.NData {

    public class NApplicationMethodError {
        public string Title { get; set; }
        public string EntityPath { get; set; }
        public string Node { get; set; }

        public string Tooltip { get; set; }
        public string ClassName { get; set; }
        public string Method { get; set; }
        public string Line { get; set; }
    }
}
