// Stand-in for the Inventor API: the enumerations that the add-ins name.
namespace Inventor
{
    public enum ObjectTypeEnum
    {
        kFaceObject = 1, kFaceProxyObject, kEdgeObject, kEdgeProxyObject, kVertexObject, kVertexProxyObject,
        kSurfaceBodyObject, kSurfaceBodyProxyObject, kComponentOccurrenceObject, kComponentOccurrenceProxyObject,
        kPartComponentDefinitionObject, kAssemblyComponentDefinitionObject, kOccurrencePatternObject,
        kOccurrencePatternElementObject, kRectangularOccurrencePatternObject, kCircularOccurrencePatternObject,
        kFreeformElementObject, kFreeformElementProxyObject, kGraphicsNodeObject,
        kAngleConstraintObject, kFlushConstraintObject, kInsertConstraintObject, kMateConstraintObject,
        kRotateRotateConstraintObject, kRotateTranslateConstraintObject, kTangentConstraintObject,
        kTranslateTranslateConstraintObject, kUnknowniMateObject, kAngleiMateObject, kFlushiMateObject,
        kInsertiMateObject, kMateiMateObject, kRotateRotateiMateObject, kRotateTranslateiMateObject, kTangentiMateObject,
        kExtrudeFeatureObject, kModelParameterObject, kUserParameterObject
    }

    public enum DocumentTypeEnum { kUnknownDocumentObject = 0, kPartDocumentObject = 12290, kAssemblyDocumentObject = 12291 }

    public enum UnitsTypeEnum
    {
        kDefaultDisplayLengthUnits = 0, kCentimeterLengthUnits, kMillimeterLengthUnits, kMeterLengthUnits, kMicronLengthUnits,
        kInchLengthUnits, kFootLengthUnits, kYardLengthUnits, kMileLengthUnits, kRadianAngleUnits, kDegreeAngleUnits, kUnitlessUnits
    }

    public enum HandlingCodeEnum { kEventNotHandled, kEventHandled, kEventCanceled }

    public enum EventTimingEnum { kBefore, kAfter, kAbort }

    public enum InterfaceStyleEnum { kClassicInterface, kRibbonInterface }

    public enum SolidModelingKernelEnum { kACISKernel = 16 }
}
