/*
 * Holds one category record that can be built three ways: empty, with all seven values, or with
 * six values that leave out TableName. Its properties pass values straight through to the private
 * fields.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_CategoryEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_CategoryEntity
	{
		public D_CategoryEntity()
		{}
        /// <summary>
        /// Sets all seven fields, including _tablename, from the arguments without validation.
        /// </summary>
        public D_CategoryEntity(int id, string className, bool state, DateTime createTime, string iCO, string tableName, string fileName)
		{
			_id = id;
			_classname = className;
			_state = state;
			_createtime = createTime;
			_ico = iCO;
			_tablename = tableName;
			_fileName = fileName;
		}

        /// <summary>
        /// Leaves _tablename unassigned, so TableName reads null until a caller sets it afterward.
        /// </summary>
        public D_CategoryEntity(int id, string className, bool state, DateTime createTime, string iCO, string fileName)
        {
            _id = id;
            _classname = className;
            _state = state;
            _createtime = createTime;
            _ico = iCO;
            _fileName = fileName;
        }
        private int _id;
        private string _classname;
        private bool _state;

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        /// <summary>
        /// These fields sit after the FileName property, but declaration order has no effect;
        /// _fileName is still the field that FileName reads and writes.
        /// </summary>
        private DateTime _createtime;
        private string _ico;
        private string _tablename;
        private string _fileName;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
		public string ClassName
		{
			get{ return _classname; }
			set{ _classname = value; }
		}
		public bool State
		{
			get{ return _state; }
			set{ _state = value; }
		}
		public DateTime CreateTime
		{
			get{ return _createtime; }
			set{ _createtime = value; }
		}
		public string ICO
		{
			get{ return _ico; }
			set{ _ico = value; }
		}
		public string TableName
		{
			get{ return _tablename; }
			set{ _tablename = value; }
		}
	}
}
