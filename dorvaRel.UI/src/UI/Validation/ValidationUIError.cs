using System.Windows.Forms;
using dorvaRel.ORM.Validation;

namespace dorvaRel.UI.Validation
{
    /// <summary>
    /// Ui'erny rodzaj błędu, może zawierać info o kontrolce której to dotyczy
    /// </summary>
    public class ValidationUIError : ValidationError
    {
        /// <summary>
        /// Control, której dotyczy informacja o błędzie
        /// </summary>
        public Control Control { get; set; }

        /// <summary>
        /// Domyślny konstruktor
        /// </summary>
        public ValidationUIError()
        {

        }

    }
}
