/*
 * Holds validation errors in a private list; only this class's private AddError appends to it.
 */
using System.Collections.Generic;
using dorvaRel.ORM.Validation;

namespace dorvaRel.ORM.Imports
{
    public class BaseEntityImport
    {
        private List<ValidationError> _validationErrors = new List<ValidationError>();
        private void AddError(ValidationError ve)
        {
            _validationErrors.Add(ve);
        }
    }
}
