/*
 * Actions a menu strip triggers: add, delete, and show an item, optionally read-only.
 */
namespace dorvaRel.UI
{
    public interface IMenuStripActions
    {
        void AddItem();
        void DeleteItem();
        void ShowItem(bool readOnly);
    }
}
