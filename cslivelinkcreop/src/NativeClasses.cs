// The add-in's native classes that Module1 receives as pointers: the command, session and model
// listeners it hands to Creo, the parameter selection dialog and its save check box. Their native
// code is in no source and Module1 only passes them on, so they are opaque here.

internal struct UICommandAccessListener { }

internal struct MycallbackClass { }

internal struct SessionActionListener { }

internal struct ModelActionListener { }

internal struct ParameterSelectionDialogUI { }

internal struct SaveCheckBox { }
