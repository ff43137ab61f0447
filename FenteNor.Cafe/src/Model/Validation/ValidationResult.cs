/*
 * Validation outcome: a string error code plus whether the value may still be assigned. Both are
 * settable after construction.
 */
namespace FenteNor.Cafe.Model.Validation
{
    public class ValidationResult
    {
        public ValidationResult(string errorCode, bool isAssignable)
        {
            ErrorCode = errorCode;
            IsAssignable = isAssignable;
        }

        public string ErrorCode { get; set; }

        public bool IsAssignable { get; set; }
    }
}
