/*
 * Comparison operators for Column conditions; Column.GetQueryTypeString maps each to SQL text.
 */
namespace End.DataCore.ModelBase
{
    public enum OperType { LT, GT, NE, LTE, GTE, EQ, LIKE, LLIKE, GLIKE }
}
