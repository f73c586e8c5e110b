/*
 * Holds the tags of models the server reported as changed, in the form the answer handler passes
 * on to the model-changed handler.
 */
namespace VelteLix.Util
{
    public class ModelChangeInfo
    {
        public string[] ModelTags { get; private set; }

        public ModelChangeInfo(string[] modelTags)
        {
            ModelTags = modelTags;
        }
    }
}
