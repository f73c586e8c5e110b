namespace LiveLinkForRevitUtils.AssocHandling
{
    /// <summary>
    /// The format an associativity file is written in, given as the version in its header. Masses
    /// use the simple format of one element entry per line; AssocOutputInfo defaults to 2.
    /// </summary>
    public enum WriteMethod
    {
        Mass = 1
    }
}
