/*
 * Plain holder for an operation outcome sent back to the UI: a success flag, a numeric code, a
 * message and any returned object, which default to false, 0, null and null.
 */
namespace End.DataCore.ModelBase
{
    /// <summary>
    /// 返回到WebUI的结构体
    /// </summary>
   public class Result
    {
        /// <summary>
        /// Unlike the model classes around it, this class is not marked Serializable.
        /// </summary>
        private bool success;
        private int code;
        private string message;
        private object returnObj;

        /// <summary>
        /// 操作结果
        /// </summary>
        public bool Success
        {
            set { success = value; }
            get { return success; }
        }
        /// <summary>
        ///返回代码
        /// </summary>
        public int Code
        {
            set { code = value; }
            get { return code; }
        }
        /// <summary>
        ///返回消息
        /// </summary>
        public string Message
        {
            set { message = value; }
            get { return message; }
        }
        /// <summary>
        /// 返回的对象（对象与对象列表）
        /// </summary>
        public object ReturnObj
        {
            set { returnObj = value; }
            get { return returnObj; }
        }
    }
}
