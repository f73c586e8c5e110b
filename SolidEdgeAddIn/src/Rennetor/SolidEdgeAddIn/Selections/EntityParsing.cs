using System.Text;
using System.Text.RegularExpressions;

namespace Rennetor.SolidEdgeAddIn.Selections {
    public class EntityParsing {

        /// <summary>
        /// Parses the selections of geometry entities in the part based on the Body Minimum algorithm
        /// </summary>
        /// <param name="strGeomEntities">Boundary, edge, and vertex selections in the CAD part to parse</param>
        /// <returns>RENNETOR boundary selection string based on the body minimum algorithm</returns>
        public StringBuilder BodyMinParsing(StringBuilder strGeomEntities) {
            // The order sets the priority: vertices win over edges, and edges over faces. The
            // first kind with any match decides the result, and no match at all gives an empty
            // builder.
            var selectionStrings = new[] { "Vertex", "Edge", "Face" };

            foreach (var selectionString in selectionStrings) {
                var minEntity = ParseEntity(strGeomEntities, selectionString);
                if (minEntity.Length > 0)
                    return minEntity;
            }

            return new StringBuilder();
        }

        /// <summary>
        /// A method for parsing a string of CAD entity numbers
        /// </summary>
        /// <param name="strGeomEntities">The string of selections to parse</param>
        /// <param name="entity">The entity selections to parse, such as boundaries or edges</param>
        /// <returns>the RENNETOR string needed to interpret the desired geometric entity level based on the body minimum algorithm</returns>
        public StringBuilder ParseEntity (StringBuilder strGeomEntities, string entity) {
            // The pattern needs exactly two spaces after the colon, as in "EdgeId:  17". entity is
            // inserted into the pattern unescaped.
            var regex = new Regex(entity + @"Id:  (\d+)");
            var matchCollection = regex.Matches(strGeomEntities.ToString());
            if (matchCollection.Count > 0) {
                // int.Parse throws for ids beyond the Int32 range. For example, "EdgeId:  17" and
                // "EdgeId:  5" give "BodyMinEdge$5".
                int min = int.Parse(matchCollection[0].Groups[1].Value); 
                for(int i = 1 ; i < matchCollection.Count ; i++) {
                    if (int.Parse(matchCollection[i].Groups[1].Value) < min)
                        min = int.Parse(matchCollection[i].Groups[1].Value);
                }
            
                var strBuildEntity = new StringBuilder();

                strBuildEntity.Append("BodyMin");
                strBuildEntity.Append(entity);
                strBuildEntity.Append("$");
                strBuildEntity.Append(min);

                return strBuildEntity;
            }

            return new StringBuilder();
        }
    }
}
