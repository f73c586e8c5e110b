/*
 * Enumerates eleven test call commands covering file open, save, close and extract, and menu,
 * button and toolbar actions; OPENCADFILE is zero.
 */
namespace Rennetor.InventorOneWindowAddIn {
  public enum TestCallCmds {  OPENCADFILE , SAVECADFILE , CLOSECADFILE , OPENMPHFILE, 
                              SAVEMPHFILE, NEWCOMSOLMODELBUTTONCLICK , OPENCOMSOLMODELBUTTONCLICK,
                              SAVEMENUCLICK, EXTRACTEMBEDDEDFILE, SELECTTOOLBARBUTTON, OPENMPHFILESILENT};
}
