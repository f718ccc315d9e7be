/*
 * Names the three kinds of row change: insert, update and delete.
 */
namespace End.DataCore.ModelBase
{
    public enum ModifyType
    {
        Insert,
        Update,
        Delete
    }
}
