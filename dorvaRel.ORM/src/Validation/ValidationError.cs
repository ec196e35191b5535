/*
 * An error code and a message, with flags saying whether the error can be resolved and whether it
 * has been.
 */
namespace dorvaRel.ORM.Validation
{
    public class ValidationError
    {
        public string ErrorCode { get; set; }
        public string ErrorMsg { get; set; }
        public bool CanBeResolved { get; set; }
        public bool Resolved { get; set; }
    }
}
