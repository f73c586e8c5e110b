/*
 * Three tier values; SynchronizationOptions uses SecondLevel or Final as defaults.
 */
namespace LiveLinkForRevitUtils
{
    public enum Tier
    {
        FirstLevel,
        SecondLevel,
        Final
    }
}
