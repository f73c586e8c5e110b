/*
 * Declares a feature that returns its child list or one child by tag, runs an action by string,
 * and creates children by tag and operation.
 */
using System;

namespace VelteLix.ApplicationPkg
{
    public interface AppFeature : PropFeature, SelectionEntity, SelectionContainer
    {
        AppFeatureList feature();

        AppFeature feature(String tag);

        void run(String action);

        AppFeature create(String tag, String oper);
    }
}
