/*
 * Finds SQL definitions by id in the *.end.xml files under FilePath and can put them in the
 * SQL-mapping cache. ReadById returns the raw text of a matching sql element. ReadModelByID steps
 * through the element's select, group, order, normal and condition children with a set of flags to
 * build a SqlMapper. ReadAllToCache runs ReadModelByID for every sql element found. Ids match
 * ignoring case, and the first matching file in search order wins.
 */
using System;
using System.Collections.Generic;
using End.DataCore.Log;
using End.DataCore.ModelBase;
using End.DataCore.Caches;

namespace End.DataCore.Implements
{
    public class XmlSqlMapReader : ISqlMappingReader
    {
        protected ILog _logger = LogManager.GetTinyLogger("XmlSqlMapReader");
        public ILog Logger
        {
            get { return _logger; }
            set { _logger = value; }
        }
        /// <summary>
        /// Root directory that is searched recursively; it must name an existing directory before
        /// any read, or GetFiles throws.
        /// </summary>
        private string _filePath = string.Empty;
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }


        /// <summary>
        /// Convenience overload that always caches what it reads.
        /// </summary>
        public string ReadById(string sqlID)
        {
            return ReadById(sqlID, true);
        }

        /// <summary>
        /// 根据ID读取Xml中的SQL文件
        /// </summary>
        /// <param name="sqlID"></param>
        /// <returns></returns>
        public string ReadById(string sqlID, bool addCache)
        {
            // Scans each file with a forward-only XmlReader until it meets the first non-dync sql
            // element with a matching id, collects that element's text and returns it. The
            // returned string is untrimmed, while the cached copy and its key are trimmed.
            string[] files = GetFiles();

            System.Xml.XmlReader reader = null;
            string bId = string.Empty;
            string sContent = string.Empty;
            foreach (string file in files)
            {
                using (reader = System.Xml.XmlReader.Create(file))
                {

                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case System.Xml.XmlNodeType.Element:
                                // Every sql element the reader passes must carry an id attribute,
                                // because ToString is called on it before the comparison. A type
                                // of dync excludes the element, so this method only serves static
                                // SQL.
                                if (string.Compare(reader.Name, "sql", true) == 0
                                    && string.Compare(reader.GetAttribute("id").ToString(), sqlID, true) == 0
                                    && string.Compare(reader.GetAttribute("type"), "dync", true) != 0
                                    )
                                {
                                    bId = reader.GetAttribute("id").ToString();
                                }
                                break;
                            case System.Xml.XmlNodeType.Text:
                                // Plain text counts only after a match, but the CDATA branch below
                                // collects content at any time; content gathered without a match
                                // is discarded at the next closing tag, because bId is still empty
                                // there.
                                if (!string.IsNullOrEmpty(bId))
                                {
                                    sContent += reader.Value;
                                }
                                break;
                            case System.Xml.XmlNodeType.CDATA:
                                sContent += reader.Value;
                                break;
                            // The first closing tag after a match with content ends the search, so
                            // only text up to the first nested end tag is returned. A closing tag
                            // with nothing collected clears both bId and the content, which is
                            // also how an empty match is dropped and the scan continues.
                            case System.Xml.XmlNodeType.EndElement:
                                if (!string.IsNullOrEmpty(bId) && !string.IsNullOrEmpty(sContent))
                                {
                                    if (addCache)
                                    {
                                        // Cached as a string under the same key that ReadModelByID
                                        // uses. AddCache keeps whichever entry arrives first, so a
                                        // string entry and a SqlMapper entry for one id cannot
                                        // both be stored.
                                        CacheManager.GetSqlMappingCache().AddCache(bId.Trim(),sContent.Trim());
                                    }
                                    reader.Close();

                                    return sContent;
                                }
                                else
                                {
                                    bId = string.Empty;
                                    sContent = string.Empty;
                                }
                                break;
                            case System.Xml.XmlNodeType.Attribute: break;
                        }//end switch
                    }//end while read
                    reader.Close();
                }
            }//end foreach
            // The result is an empty string when no file holds a usable match.
            return sContent;
        }
        /// <summary>
        /// Caches every sql element of every file as a SqlMapper, dync ones included. Each id
        /// starts a fresh ReadModelByID scan over all files, so the work grows with the number of
        /// ids times the file sizes. For an id defined twice, the copy from the first matching file
        /// is cached and the later call is ignored.
        /// </summary>
        public void ReadAllToCache()
        {
            foreach (string file in GetFiles())
            {
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(file))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == System.Xml.XmlNodeType.Element && string.Compare(reader.Name, "sql", true) == 0)
                        {
                            ReadModelByID(reader.GetAttribute("id"), true);
                        }
                    }
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Builds a SqlMapper from the first sql element of any type whose id matches. Child
        /// elements steer the text: select goes to SelectFrom, group to Group, order to Order,
        /// normal to Where, and each condition becomes a SqlCondition built from its key, oper,
        /// value and type attributes, with its text as OutSql. Returns null when no file contains
        /// the id.
        /// </summary>
        public ModelBase.SqlMapper ReadModelByID(string sqlID, bool addCache)
        {
            string[] files = GetFiles();

            string bId = string.Empty;
            string bXmlContent = string.Empty;

            // Only one section flag is on at a time, and each recognized child element turns on
            // its own and clears the rest. Closing tags do not clear them, so text after a group
            // element's end tag still goes to Group until the next recognized element.
            bool isSqlNode = false;
            bool isSelectNode = false;
            bool isGroupNode = false;
            bool isOrderNode = false;
            bool isNormalNode = false;
            bool isConditionNode = false;

            SqlCondition sqlCondition = null;

            SqlMapper sqlMapper = null;
            foreach (string file in files)
            {
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(file))
                {

                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case System.Xml.XmlNodeType.Element:
                                if (String.Compare(reader.Name, "sql", true) == 0
                                && string.Compare(reader.GetAttribute("id").ToString(), sqlID, true) == 0
                                )
                                {
                                    // For a non-dync element, text placed directly inside sql
                                    // before any child counts as the SELECT part; a dync element
                                    // contributes select text only through a select child.
                                    if (String.Compare(reader.GetAttribute("type"), "dync", true) != 0)
                                    {
                                        isSelectNode = true;
                                    }
                                    bId = reader.GetAttribute("id").ToString();
                                    sqlMapper = new SqlMapper();
                                    sqlMapper.SqlId =bId;
                                    isSqlNode = true;
                                }
                                // These checks need sqlMapper, so elements with the same names
                                // that come before the match change nothing.
                                if (String.Compare(reader.Name, "select", true) == 0 && sqlMapper!=null)
                                {
                                    isSelectNode = true;
                                    isGroupNode = false;
                                    isOrderNode = false;
                                    isNormalNode = false;
                                    isConditionNode = false;
                                }
                                if (String.Compare(reader.Name, "group", true) == 0 && sqlMapper != null)
                                {
                                    isGroupNode = true;
                                    isSelectNode = false;
                                    isOrderNode = false;
                                    isNormalNode = false;
                                    isConditionNode = false;
                                }
                                if (String.Compare(reader.Name, "order", true) == 0 && sqlMapper != null)
                                {
                                    isOrderNode = true;
                                    isSelectNode = false;
                                    isGroupNode = false;
                                    isNormalNode = false;
                                    isConditionNode = false;
                                }
                                if (String.Compare(reader.Name, "normal", true) == 0 && sqlMapper != null)
                                {
                                    isNormalNode = true;
                                    isOrderNode = false;
                                    isSelectNode = false;
                                    isGroupNode = false;
                                    isConditionNode = false;
                                }
                                if (String.Compare(reader.Name, "condition", true) == 0 && sqlMapper != null)
                                {
                                    isNormalNode = false;
                                    isOrderNode = false;
                                    isSelectNode = false;
                                    isGroupNode = false;
                                    isConditionNode = true;
                                    // Conditions is created on first use, so a mapper with no
                                    // condition children keeps it null.
                                    if (sqlMapper.Conditions == null)
                                    {
                                        sqlMapper.Conditions = new List<SqlCondition>();
                                    }
                                    // GetAttribute gives null for a missing attribute, and that
                                    // null is stored as it is.
                                    sqlCondition = new SqlCondition();
                                    sqlCondition.Key = reader.GetAttribute("key");
                                    sqlCondition.Oper = reader.GetAttribute("oper");
                                    sqlCondition.Value = reader.GetAttribute("value");
                                    sqlCondition.ValueType = reader.GetAttribute("type");
                                }
                                break;
                            case System.Xml.XmlNodeType.Text:
                                // String += treats a null left side as empty, so the first text
                                // node simply becomes the value of its section.
                                if (!string.IsNullOrEmpty(bId))
                                {
                                    bXmlContent += reader.Value;
                                    if (isSelectNode)
                                    {
                                        sqlMapper.SelectFrom += reader.Value;
                                    }
                                    if (isGroupNode)
                                    {
                                        sqlMapper.Group += reader.Value;
                                    }
                                    if (isOrderNode)
                                    {
                                        sqlMapper.Order += reader.Value;
                                    }
                                    if (isNormalNode)
                                    {
                                        sqlMapper.Where += reader.Value;
                                    }
                                    if (isConditionNode && sqlCondition != null)
                                    {
                                        sqlCondition.OutSql += reader.Value;
                                    }
                                }
                                break;
                            // CDATA is not checked against bId, but the section flags are still
                            // false before a match, so earlier CDATA never reaches a SqlMapper.
                            case System.Xml.XmlNodeType.CDATA:
                                bXmlContent += reader.Value;
                                if (isSelectNode)
                                {
                                
                                    sqlMapper.SelectFrom += reader.Value;
                                }
                                if (isGroupNode)
                                {
                                    sqlMapper.Group += reader.Value;
                                }
                                if (isOrderNode)
                                {
                                    sqlMapper.Order += reader.Value;
                                }
                                if (isNormalNode)
                                {
                                    sqlMapper.Where += reader.Value;
                                }
                                if (isConditionNode && sqlCondition != null)
                                {
                                    sqlCondition.OutSql += reader.Value;
                                }
                                break;
                            case System.Xml.XmlNodeType.EndElement:
                                // A condition is added to the list only when its closing tag
                                // arrives while the condition flag is still on.
                                if (String.Compare(reader.Name, "condition", true) == 0 && isConditionNode)
                                {
                                    sqlMapper.Conditions.Add(sqlCondition);
                                    sqlCondition = null;
                                }
                                // Nested children close with their own names, so only the sql
                                // closing tag completes the mapper, caches it if asked and returns
                                // it.
                                if (isSqlNode && String.Compare(reader.Name, "sql", true) == 0)
                                {
                                    reader.Close();
                                    if (addCache)
                                    {
                                        CacheManager.GetSqlMappingCache().AddCache(bId.Trim(), sqlMapper);
                                    }
                                    return sqlMapper;
                                }
                                break;
                            case System.Xml.XmlNodeType.Attribute: break;
                        }//end switch
                    }//end while read
                    if (sqlMapper!=null)
                    {
                        reader.Close();
                        if (addCache)
                        {
                            CacheManager.GetSqlMappingCache().AddCache(bId.Trim(), sqlMapper);
                        }
                        return sqlMapper;
                    }
                    reader.Close();
                }
            }//end foreach
            // No file held the id, so sqlMapper is still null and null is returned.
            if (addCache)
            {
                CacheManager.GetSqlMappingCache().AddCache(bId.Trim(), sqlMapper);
            }
            return sqlMapper;
        }

        /// <summary>
        /// Default overload that always caches the built mapper.
        /// </summary>
        public ModelBase.SqlMapper ReadModelByID(string sqlID)
        {
            return ReadModelByID(sqlID, true);
        }



        #region 私有方法

        /// <summary>
        /// Recursive search for files ending in .end.xml. Directory.GetFiles throws for an empty or
        /// missing FilePath, and the order of the paths it returns decides which definition of a
        /// duplicate id wins.
        /// </summary>
        public string[] GetFiles()
        {

            return System.IO.Directory.GetFiles(FilePath, "*.end.xml", System.IO.SearchOption.AllDirectories);

        }
        #endregion
    }
}
