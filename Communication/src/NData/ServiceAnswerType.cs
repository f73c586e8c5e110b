/*
 * Three service answer outcomes; UNAUTHORIZED comes first, so it is the default.
 */
namespace Rennetor.NData
{
    public enum ServiceAnswerType
    {
        UNAUTHORIZED, FAILURE, SUCCESS
    }
}
