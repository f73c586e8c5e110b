namespace RallaVik
{
    /*
     * Enumeration of all possible Context3D messages over a local renderer 
     * channel, eg the set of callbacks and commands possible in the Context3D
     * 
     */
    public enum MessageTypeContext3D
    {
        ContextChanged,
        SetCursor,
        SetKeyboardFocus,
        /// <summary>
        /// Covers a message type that does not match a known value.
        /// </summary>
        Unknown,
        REQUEST_SAVE,
        SET_PROPERTY,
        CALL_METHOD
    }
}
