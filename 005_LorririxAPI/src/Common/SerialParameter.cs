/*
 * Carries a parameter name and value in a form BinaryFormatter can send inside a MessageBody.
 * UniDac.Command copies each one into a DbParameter and stores a null Value as DBNull.
 */
using System;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 可序列化的命令参数，随 MessageBody 传给服务器，由数据访问层转为数据库参数（@名称）
    /// </summary>
    [Serializable]
    public class SerialParameter
    {
        private string _parameterName;
        private object _value;

        public SerialParameter(string parameterName, object value)
        {
            _parameterName = parameterName;
            _value = value;
        }

        /// <summary>
        /// 参数名称，如 @StudentId
        /// </summary>
        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; }
        }

        /// <summary>
        /// 参数值
        /// </summary>
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
