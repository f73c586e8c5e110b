/*
 * Matches names from a document descriptor against an Inventor representations manager and
 * activates them in a fixed order: design view, then positional, then level of detail. Each stage
 * must succeed before the next one runs. A failure returns false, and representations switched by
 * earlier stages stay active.
 */
using Inventor;

namespace Rennetor.CadInterface
{
    public class RepresentationUtils
    {
        /// <summary>
        /// document must hold at least five entries, and indexes 2, 3 and 4 carry the design view,
        /// positional and level-of-detail names. Names are compared ordinally and case-sensitively.
        /// </summary>
        public bool checkAndSetActiveRepresentations(RepresentationsManager RepMgr, string[] document)
        {
            bool verifiedDesignViewRepresentation = false;
            bool verifiedPositionalRepresentation = false;
            bool verifiedLevelOfDetailRepresentation = false;
            //activate the DesignViewRepresentations and check if they exist
            if (RepMgr != null && RepMgr.ActiveDesignViewRepresentation != null && document[2] == RepMgr.ActiveDesignViewRepresentation.Name)
            {
                verifiedDesignViewRepresentation = true;
            }
            else if (RepMgr.DesignViewRepresentations == null && document[2] == " ")
            {
                // A null collection counts as a match only when the requested name is a single
                // space.
                verifiedDesignViewRepresentation = true;
            }
            else if (RepMgr.DesignViewRepresentations != null)
            {
                // Otherwise the first representation whose name equals document[2] is activated.
                // With no match the flag stays false and the method returns false below.
                foreach (DesignViewRepresentation design in RepMgr.DesignViewRepresentations)
                {
                    if (design.Name == document[2])
                    {
                        design.Activate();
                        verifiedDesignViewRepresentation = true;
                        break;
                    }
                }
            }
            // Returning here leaves the positional and level-of-detail representations untouched.
            if (!verifiedDesignViewRepresentation)
            {
                return false;
            }
            //activate the PositionalRepresentations and check if they exist
            if (RepMgr != null && RepMgr.ActivePositionalRepresentation != null && document[3] == RepMgr.ActivePositionalRepresentation.Name)
            {
                // An already active positional representation with the requested name is accepted
                // without calling Activate.
                verifiedPositionalRepresentation = true;
            }
            else if (RepMgr.PositionalRepresentations == null && document[3] == " ")
            {
                verifiedPositionalRepresentation = true;
            }
            else if (RepMgr.PositionalRepresentations != null)
            {
                foreach (PositionalRepresentation positional in RepMgr.PositionalRepresentations)
                {
                    if (positional.Name == document[3])
                    {
                        positional.Activate();
                        verifiedPositionalRepresentation = true;
                        break;
                    }
                }
            }
            if (!verifiedPositionalRepresentation)
            {
                return false;
            }
            //activate the LevelOfDetailRepresentations and check if they exist
            if (RepMgr != null && RepMgr.ActiveLevelOfDetailRepresentation != null && document[4] == RepMgr.ActiveLevelOfDetailRepresentation.Name)
            {
                verifiedLevelOfDetailRepresentation = true;
            }
            else if (RepMgr.LevelOfDetailRepresentations == null && document[4] == " ")
            {
                verifiedLevelOfDetailRepresentation = true;
            }
            else if (RepMgr.LevelOfDetailRepresentations != null)
            {
                foreach (LevelOfDetailRepresentation levelOfDetail in RepMgr.LevelOfDetailRepresentations)
                {
                    if (levelOfDetail.Name == document[4])
                    {
                        levelOfDetail.Activate(false);
                        verifiedLevelOfDetailRepresentation = true;
                        break;
                    }
                }
            }
            if (!verifiedLevelOfDetailRepresentation)
            {
                return false;
            }
            // Reached only when all three names were matched or activated.
            return true;
        }
    }
}
