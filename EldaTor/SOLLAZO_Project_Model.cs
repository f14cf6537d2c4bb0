/*
 * Holds a record with a Guid key, two strings and an int, and pairs each field with an assigned
 * flag and a null flag that share private backing state. Writing a value sets the assigned flag
 * and clears the null flag. Setting the null flag to true marks the field assigned without
 * changing the stored value. Setting the null flag to false throws.
 */
using System;

namespace EldaTor
{
    ///<summary>
    /// SOLLAZO_Project_Model
	///</summary>
	public class SOLLAZO_Project_Model
	{
        /// <summary>
        /// Backing value for p_id. It keeps the type's default until p_id is written, and is still
        /// returned while DBNull_p_id is true.
        /// </summary>
        private Guid _p_id;
        public Guid p_id
        {
            set
            {
            this._p_id = value;
            _isAssignment_p_id = true;
            this._DBNull_p_id = false;
             }
            get{return _p_id;}
        }

        private bool _isAssignment_p_id;
		public  bool IsAssignment_p_id
		{
			get { return _isAssignment_p_id; }
			set { _isAssignment_p_id = value; }
		}


        private bool _DBNull_p_id;
        public bool DBNull_p_id
        {
            set
            {
                if (value)
                {
                    this._DBNull_p_id = true;
                    _isAssignment_p_id = true;
                }
                else
                {
                    throw new Exception("_DBNull_p_id 不允许设置 false,如需取消NULL赋值 您可以赋值p_id!");
                }
            }
            get { return _DBNull_p_id; }
        }

		/// <summary>
		/// 大项目名称
		///</summary>
        private string _p_name;
        /// <summary>
        /// p_name = null is accepted. It counts as assigned with DBNull_p_name false, so a null
        /// string and the null flag are separate states.
        /// </summary>
        public string p_name
        {
            set
            {
            this._p_name = value;
            _isAssignment_p_name = true;
            this._DBNull_p_name = false;
             }
            get{return _p_name;}
        }

        private bool _isAssignment_p_name;
		public  bool IsAssignment_p_name
		{
			get { return _isAssignment_p_name; }
			set { _isAssignment_p_name = value; }
		}


        private bool _DBNull_p_name;
        public bool DBNull_p_name
        {
            set
            {
                if (value)
                {
                    this._DBNull_p_name = true;
                    _isAssignment_p_name = true;
                }
                else
                {
                    throw new Exception("_DBNull_p_name 不允许设置 false,如需取消NULL赋值 您可以赋值p_name!");
                }
            }
            get { return _DBNull_p_name; }
        }

        /// <summary>
        /// p_content, like p_name, starts as null with both flags false, and its setter does no
        /// length or content check.
        /// </summary>
        private string _p_content;
        public string p_content
        {
            set
            {
            this._p_content = value;
            _isAssignment_p_content = true;
            this._DBNull_p_content = false;
             }
            get{return _p_content;}
        }

        private bool _isAssignment_p_content;
		public  bool IsAssignment_p_content
		{
			get { return _isAssignment_p_content; }
			set { _isAssignment_p_content = value; }
		}


        private bool _DBNull_p_content;
        public bool DBNull_p_content
        {
            set
            {
                if (value)
                {
                    this._DBNull_p_content = true;
                    _isAssignment_p_content = true;
                }
                else
                {
                    throw new Exception("_DBNull_p_content 不允许设置 false,如需取消NULL赋值 您可以赋值p_content!");
                }
            }
            get { return _DBNull_p_content; }
        }

        /// <summary>
        /// p_index reads 0 when unset; check IsAssignment_p_index to tell that apart from a written
        /// 0.
        /// </summary>
        private int _p_index;
        public int p_index
        {
            set
            {
            this._p_index = value;
            _isAssignment_p_index = true;
            this._DBNull_p_index = false;
             }
            get{return _p_index;}
        }

        private bool _isAssignment_p_index;
		public  bool IsAssignment_p_index
		{
			get { return _isAssignment_p_index; }
			set { _isAssignment_p_index = value; }
		}


        private bool _DBNull_p_index;
        public bool DBNull_p_index
        {
            set
            {
                if (value)
                {
                    this._DBNull_p_index = true;
                    _isAssignment_p_index = true;
                }
                else
                {
                    // Writing false throws, and the message points the caller to assign p_index to
                    // clear the null mark.
                    throw new Exception("_DBNull_p_index 不允许设置 false,如需取消NULL赋值 您可以赋值p_index!");
                }
            }
            get { return _DBNull_p_index; }
        }
	}
}
