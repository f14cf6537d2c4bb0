using System;
namespace EldaTor
{
	[Serializable]
	public class SOLLAZO_Equipment_Model
	{
		public SOLLAZO_Equipment_Model()
		{}
		#region Model
		private Guid _e_id;
		private bool _isAssignment_e_id;
		private bool _DBNull_e_id;
		private int _e_index;
		private bool _isAssignment_e_index;
		private bool _DBNull_e_index;
		private string _e_name;
		private bool _isAssignment_e_name;
		private bool _DBNull_e_name;
		private string _e_note;
		private bool _isAssignment_e_note;
		private bool _DBNull_e_note;
		private DateTime _e_cdate;
		private bool _isAssignment_e_cdate;
		private bool _DBNull_e_cdate;
		private DateTime _e_udate;
		private bool _isAssignment_e_udate;
		private bool _DBNull_e_udate;

		public Guid e_id
		{
			set
			{
				this._e_id = value;
				_isAssignment_e_id=true;
				this._DBNull_e_id = false;
			}
			get{return this._e_id;}
		}
		
		public bool DBNull_e_id
		{
			set
			{
				if(value)
				{
					this._DBNull_e_id=true;
					_isAssignment_e_id=true;
				}
				else
				{
					throw new Exception("_DBNull_e_id 不允许设置 false,如需取消NULL赋值 您可以赋值e_id!");
				}
			}
			get{return this._DBNull_e_id;}
		}

		public bool IsAssignment_e_id
		{
			set{this._isAssignment_e_id = value;}
			get{return this._isAssignment_e_id;}
		}
		
		public int e_index
		{
			set
			{
				this._e_index = value;
				_isAssignment_e_index=true;
				this._DBNull_e_index = false;
			}
			get{return this._e_index;}
		}
		
		public bool DBNull_e_index
		{
			set
			{
				if(value)
				{
					this._DBNull_e_index=true;
					_isAssignment_e_index=true;
				}
				else
				{
					throw new Exception("_DBNull_e_index 不允许设置 false,如需取消NULL赋值 您可以赋值e_index!");
				}
			}
			get{return this._DBNull_e_index;}
		}

		public bool IsAssignment_e_index
		{
			set{this._isAssignment_e_index = value;}
			get{return this._isAssignment_e_index;}
		}
		
		public string e_name
		{
			set
			{
				this._e_name = value;
				_isAssignment_e_name=true;
				this._DBNull_e_name = false;
			}
			get{return this._e_name;}
		}
		
		public bool DBNull_e_name
		{
			set
			{
				if(value)
				{
					this._DBNull_e_name=true;
					_isAssignment_e_name=true;
				}
				else
				{
					throw new Exception("_DBNull_e_name 不允许设置 false,如需取消NULL赋值 您可以赋值e_name!");
				}
			}
			get{return this._DBNull_e_name;}
		}

		public bool IsAssignment_e_name
		{
			set{this._isAssignment_e_name = value;}
			get{return this._isAssignment_e_name;}
		}
		
		public string e_note
		{
			set
			{
				this._e_note = value;
				_isAssignment_e_note=true;
				this._DBNull_e_note = false;
			}
			get{return this._e_note;}
		}
		
		public bool DBNull_e_note
		{
			set
			{
				if(value)
				{
					this._DBNull_e_note=true;
					_isAssignment_e_note=true;
				}
				else
				{
					throw new Exception("_DBNull_e_note 不允许设置 false,如需取消NULL赋值 您可以赋值e_note!");
				}
			}
			get{return this._DBNull_e_note;}
		}

		public bool IsAssignment_e_note
		{
			set{this._isAssignment_e_note = value;}
			get{return this._isAssignment_e_note;}
		}
		
		public DateTime e_cdate
		{
			set
			{
				this._e_cdate = value;
				_isAssignment_e_cdate=true;
				this._DBNull_e_cdate = false;
			}
			get{return this._e_cdate;}
		}
		
		public bool DBNull_e_cdate
		{
			set
			{
				if(value)
				{
					this._DBNull_e_cdate=true;
					_isAssignment_e_cdate=true;
				}
				else
				{
					throw new Exception("_DBNull_e_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值e_cdate!");
				}
			}
			get{return this._DBNull_e_cdate;}
		}

		public bool IsAssignment_e_cdate
		{
			set{this._isAssignment_e_cdate = value;}
			get{return this._isAssignment_e_cdate;}
		}
		
		public DateTime e_udate
		{
			set
			{
				this._e_udate = value;
				_isAssignment_e_udate=true;
				this._DBNull_e_udate = false;
			}
			get{return this._e_udate;}
		}
		
		public bool DBNull_e_udate
		{
			set
			{
				if(value)
				{
					this._DBNull_e_udate=true;
					_isAssignment_e_udate=true;
				}
				else
				{
					throw new Exception("_DBNull_e_udate 不允许设置 false,如需取消NULL赋值 您可以赋值e_udate!");
				}
			}
			get{return this._DBNull_e_udate;}
		}

		public bool IsAssignment_e_udate
		{
			set{this._isAssignment_e_udate = value;}
			get{return this._isAssignment_e_udate;}
		}
		
		#endregion Model
	}
}
