using System;
using System.Collections.Generic;
using End.DataCore.ModelBase;

namespace End.DataCore
{
    /// <summary>
    /// 提供对模型对象的数据库操作  如果要实现对数据库的插入 修改 逻辑删除除继承ObjBase 还必须声明PK字段该字段类型必须是INT(插入时同步DB获取唯一自增ID)
    /// </summary>
    public interface IModelAction
    {
        IDbAction MyAction { get; set; }


        int Insert(ObjBase obj);
        int Insert(ObjBase obj,bool getID);
        int Update(ObjBase obj);
        int Update(ObjBase obj, List<Column> parms);
        int Delete(ObjBase obj);


        /// <summary>
        /// 根据ID 查询
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        /// <returns></returns>
       
        T GetObjById<T>(String id) where T : ObjBase;
        T GetObjById<T>(T t,String id) where T : ObjBase;
        Object GetObjByID(System.Type t, String id);
        /// <summary>
        /// 根据传入条件取得对象集合 如果outFields为空则为查询所有字段 反之为查询指定字段
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pams"></param>
        /// <param name="outFields"></param>
        /// <returns></returns>
        List<T> GetObjs<T>(List<Column> pams) where T : ObjBase;
        /// <summary>
        /// 根据传入条件取得对象集合 如果outFields为空则为查询所有字段 反之为查询指定字段
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pams"></param>
        /// <param name="outFields"></param>
        /// <returns></returns>
        List<T> GetObjs<T>(string fields, List<Column> pams) where T : ObjBase;
        /// <summary>
        /// 根据传入条件取得对象集合 如果outFields为空则为查询所有字段 反之为查询指定字段
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pams"></param>
        /// <param name="outFields"></param>
        /// <returns></returns>
        List<T> GetObjs<T>(List<Column> pams, String orderby) where T : ObjBase;
        /// <summary>
        /// 根据传入条件取得对象集合 如果outFields为空则为查询所有字段 反之为查询指定字段
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pams"></param>
        /// <param name="outFields"></param>
        /// <returns></returns>
        List<T> GetObjs<T>(string fields, List<Column> pams, String orderby) where T : ObjBase;
        int GetCount<T>(List<Column> pams) where T : ObjBase;
        /// <summary>
        ///  根据传入条件取得对象集合 如果outFields为空则为查询所有字段 反之为查询指定字段
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="orderby"></param>
        /// <param name="groupby"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="pams"></param>
        /// <returns></returns>
        List<T> GetObjs<T>(string orderby, string groupby, int pageIndex, int pageSize,List<Column> pams) where T : ObjBase;
        ModelPageInfo<T> GetPageObjs<T>(string orderby, string groupby, int pageIndex, int pageSize,
            List<Column> pams) where T : ObjBase;
        List<ObjBase> GetObjs(Type t, List<Column> pams);
        Boolean IsExists(ObjBase obj, List<Column> columns);

    }
}
