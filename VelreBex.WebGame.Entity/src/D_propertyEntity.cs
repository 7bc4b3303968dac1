/*
 * Holds one record of nine values with two filling constructors: one sets all nine, the other
 * leaves TableName null. State is an int here rather than a bool. The class name has a lower-case
 * letter after its prefix, so references must match that casing.
 */
using System;

namespace VelreBex.WebGame.Entity
{
	/// <summary>
	/// D_propertyEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class D_propertyEntity
	{
		public D_propertyEntity()
		{}
		public D_propertyEntity(int id, string property, string picture, string attributes, string remark, int state, string className, int classId, string tableName)
		{
			_id = id;
			_property = property;
			_picture = picture;
			_attributes = attributes;
			_remark = remark;
			_state = state;
			_classname = className;
			_classid = classId;
			_tablename = tableName;
		}

        /// <summary>
        /// Matches the nine-argument constructor except that _tablename is left unassigned, so
        /// TableName reads null until a setter fills it.
        /// </summary>
        public D_propertyEntity(int id, string property, string picture, string attributes, string remark, int state, string className, int classId)
        {
            _id = id;
            _property = property;
            _picture = picture;
            _attributes = attributes;
            _remark = remark;
            _state = state;
            _classname = className;
            _classid = classId;
        }
        private int _id;
        private string _property;
        private string _picture;
        private string _attributes;
        private string _remark;
        /// <summary>
        /// _state is an int, so it can hold any integer rather than just two states; nothing here
        /// limits its range.
        /// </summary>
        private int _state;
        private string _classname;
        private int _classid;
        private string _tablename;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
		public string Property
		{
			get{ return _property; }
			set{ _property = value; }
		}
		public string Picture
		{
			get{ return _picture; }
			set{ _picture = value; }
		}
		public string Attributes
		{
			get{ return _attributes; }
			set{ _attributes = value; }
		}
		public string Remark
		{
			get{ return _remark; }
			set{ _remark = value; }
		}
		public int State
		{
			get{ return _state; }
			set{ _state = value; }
		}
		public string ClassName
		{
			get{ return _classname; }
			set{ _classname = value; }
		}
		public int ClassId
		{
			get{ return _classid; }
			set{ _classid = value; }
		}
		public string TableName
		{
			get{ return _tablename; }
			set{ _tablename = value; }
		}
	}
}
