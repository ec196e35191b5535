/*
 * Pairs an int key with an untyped value and an untyped base object.
 */
namespace dorvaRel.ORM.Models.Ustawienia
{
    public class RefTableKeyValue
    {
        public int Key { get; set; }
        public object Value { get; set; }
        public object BaseObject { get; set; }
    }
}
