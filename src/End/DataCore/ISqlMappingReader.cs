using System;
using System.Xml.Serialization;
using End.DataCore.Caches;
using End.DataCore.Log;
using End.DataCore.ModelBase;

namespace End.DataCore
{
    public interface ISqlMappingReader
    {
        /// <summary>
        /// 配置文件所在的目录  该目录包含在项目根目录之下的相对目录
        /// </summary>
        String FilePath
        {
            get;
            set;
        }
        /// <summary>
        /// 根据ID 查找SQL 配置到SQLMAPSER 对象 
        /// </summary>
        /// <param name="sqlID"></param>
        /// <returns></returns>
        String ReadById(String sqlID);
        /// <summary>
        /// 根据ID 查找SQL 配置到SQLMAPSER 对象 
        /// </summary>
        /// <param name="sqlID"></param>
        /// <param name="addCache">是否添加缓存</param>
        /// <returns></returns>
        String ReadById(String sqlID, Boolean addCache);

        /// <summary>
        /// 根据ID 取得对象的映射关系配置
        /// </summary>
        /// <param name="sqlID"></param>
        /// <returns></returns>
        SqlMapper ReadModelByID(String sqlID);
        /// <summary>
        /// 根据ID 取得对象的映射关系配置
        /// </summary>
        /// <param name="sqlID"></param>
        /// <param name="addCache"></param>
        /// <returns></returns>
        SqlMapper ReadModelByID(String sqlID, Boolean addCache);
        /// <summary>
        /// 加载所有配置到缓存
        /// </summary>
        void ReadAllToCache();

        ILog Logger { get; set; }
    }
}
