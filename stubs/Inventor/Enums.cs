// Stand-in for the Inventor API: the enumerations that the add-ins name.
namespace Inventor
{
    public enum ObjectTypeEnum
    {
        /// <summary>
        /// Members number upward from 1 here and only a subset is declared. Inventor's own
        /// ObjectTypeEnum has many more members and other fixed numbers, so only the names match
        /// the real API.
        /// </summary>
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

namespace Inventor
{
    public enum SelectionFilterEnum { kPartFeaturePickFilter, kPartVertexPickFilter, kPartEdgePickFilter, kPartFacePickFilter, kPartSolidPickFilter }
    public enum SelectionDeviceEnum { kMouseSelect, kWindowSelect }
    public enum MouseButtonEnum { kLeft, kRight, kMiddle }
    public enum ShiftStateEnum { kShiftStateNone }
    public enum EnvironmentStateEnum { kActivateEnvironmentState, kTerminateEnvironmentState }
    public enum IOMechanismEnum { kFileBrowseIOMechanism }
    public enum BaseFeatureOutputTypeEnum { kSolidOutputType, kSurfaceOutputType }
    public enum ColorBindingEnum { kOverallColors, kPerVertexColors }
    public enum NormalBindingEnum { kOverallNormals, kPerVertexNormals }
    public enum HorizontalTextAlignmentEnum { kAlignTextLeft, kAlignTextCenter, kAlignTextRight }
    public enum VerticalTextAlignmentEnum { kAlignTextUpper, kAlignTextMiddle, kAlignTextLower }
    public enum ViewLayoutEnum { kTopLeftViewCorner }
    public enum DisplayTransformBehaviorEnum { kFrontFacingAndPixelScaling }
}
