// Stand-in for the types of PTC Creo Parametric's toolkit that the Creo add-in (021) names: its
// error and access codes, the listener and selection objects it receives (opaque here), the handles
// it releases, and the parameter records a parameter visit hands out.

public enum ProErrors
{
    PRO_TK_NO_ERROR = 0,
    PRO_TK_GENERAL_ERROR = -1,
    PRO_TK_BAD_INPUTS = -2,
    PRO_TK_E_NOT_FOUND = -4
}

public enum pfcCommandAccess
{
    pfcACCESS_AVAILABLE,
    pfcACCESS_UNAVAILABLE
}

public enum uiCmdAccessState
{
    ACCESS_AVAILABLE
}

public enum uiCmdAccessMode
{
}

public struct pfcActionListener { }

public struct pfcUICommandAccessListener { }

public struct pfcUICommandActionListener { }

public struct pfcSessionActionListener { }

public struct pfcModelActionListener { }

public struct select3d { }

/// <summary>A session container handed to a session listener; counted while held.</summary>
public struct SessionContainer { public int RefCount; }

public struct SessionContainerRef { public int RefCount; }

/// <summary>A model descriptor handed to a listener; counted while held.</summary>
public struct NativeFrame { public int RefCount; }

/// <summary>A model handed to a listener; counted while held.</summary>
public struct NativeSlot { public int RefCount; }

/// <summary>A parameter handle handed to a listener; counted while held.</summary>
public struct NativeRange { public int RefCount; }

/// <summary>A model parameter as a parameter visit hands it out: its name, zero-terminated.</summary>
public unsafe struct proparameter
{
    public fixed char id[32];
}
