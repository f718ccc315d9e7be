/*
 * Declares lookup of configured SQL by ID, either as text or as a SqlMapper, with overloads that
 * also take Column parameters; the mapping reader and the cache are settable dependencies.
 */
using System;
using System.Collections.Generic;
using End.DataCore.Caches;
using End.DataCore.ModelBase;

namespace End.DataCore.Interfaces
{
    public interface ISqlMapping
    {
        ISqlMappingReader SqlMappingReader { get; set; }
        ICache Sql_Cache { get; set; }
        String GetSql(String sqlID);
        String GetSql(String sqlID, List<Column> parms);
        SqlMapper GetSqlMapper(String sqlID, List<Column> parms);
        SqlMapper GetSqlMapper(String sqlID);
        
    }
}
