/*
 * Holds one record of six typed values (Guid, int, string, DateTime), each tracked by a stored
 * value, an assignment flag and a null flag. Assigning a value marks the column assigned and not
 * null; setting a null flag to true marks it null and assigned while keeping the stored value;
 * setting a null flag to false throws. Assignment flags can be set either way, so a caller can
 * clear them after use.
 */
using System;
namespace EldaTor
{
	[Serializable]
	public class SOLLAZO_Log_Model
	{
		public SOLLAZO_Log_Model()
		{}
		#region Model
		/// <summary>
		/// Every column starts at its type default (Guid.Empty, 0, null, DateTime.MinValue) with
		/// both flags false.
		/// </summary>
		private Guid _l_id;
		private bool _isAssignment_l_id;
		private bool _DBNull_l_id;
		private int _l_index;
		private bool _isAssignment_l_index;
		private bool _DBNull_l_index;
		private string _l_name;
		private bool _isAssignment_l_name;
		private bool _DBNull_l_name;
		private string _l_note;
		private bool _isAssignment_l_note;
		private bool _DBNull_l_note;
		private DateTime _l_cdate;
		private bool _isAssignment_l_cdate;
		private bool _DBNull_l_cdate;
		private DateTime _l_udate;
		private bool _isAssignment_l_udate;
		private bool _DBNull_l_udate;

		public Guid l_id
		{
			set
			{
				this._l_id = value;
				_isAssignment_l_id=true;
				this._DBNull_l_id = false;
			}
			get{return this._l_id;}
		}
		
		/// <summary>
		/// Setting true flags l_id as null and assigned, but l_id still returns the last stored
		/// Guid; read this flag first. False throws.
		/// </summary>
		public bool DBNull_l_id
		{
			set
			{
				if(value)
				{
					this._DBNull_l_id=true;
					_isAssignment_l_id=true;
				}
				else
				{
					throw new Exception("_DBNull_l_id 不允许设置 false,如需取消NULL赋值 您可以赋值l_id!");
				}
			}
			get{return this._DBNull_l_id;}
		}

		/// <summary>
		/// Clearing this flag leaves _DBNull_l_id as it is, so an unassigned column can still be
		/// flagged null.
		/// </summary>
		public bool IsAssignment_l_id
		{
			set{this._isAssignment_l_id = value;}
			get{return this._isAssignment_l_id;}
		}
		
		public int l_index
		{
			set
			{
				this._l_index = value;
				_isAssignment_l_index=true;
				this._DBNull_l_index = false;
			}
			get{return this._l_index;}
		}
		
		public bool DBNull_l_index
		{
			set
			{
				if(value)
				{
					this._DBNull_l_index=true;
					_isAssignment_l_index=true;
				}
				else
				{
					throw new Exception("_DBNull_l_index 不允许设置 false,如需取消NULL赋值 您可以赋值l_index!");
				}
			}
			get{return this._DBNull_l_index;}
		}

		public bool IsAssignment_l_index
		{
			set{this._isAssignment_l_index = value;}
			get{return this._isAssignment_l_index;}
		}
		
		public string l_name
		{
			set
			{
				// A null string assigned here still counts as assigned and not null.
				this._l_name = value;
				_isAssignment_l_name=true;
				this._DBNull_l_name = false;
			}
			get{return this._l_name;}
		}
		
		public bool DBNull_l_name
		{
			set
			{
				if(value)
				{
					this._DBNull_l_name=true;
					_isAssignment_l_name=true;
				}
				else
				{
					throw new Exception("_DBNull_l_name 不允许设置 false,如需取消NULL赋值 您可以赋值l_name!");
				}
			}
			get{return this._DBNull_l_name;}
		}

		public bool IsAssignment_l_name
		{
			set{this._isAssignment_l_name = value;}
			get{return this._isAssignment_l_name;}
		}
		
		public string l_note
		{
			set
			{
				this._l_note = value;
				_isAssignment_l_note=true;
				this._DBNull_l_note = false;
			}
			get{return this._l_note;}
		}
		
		public bool DBNull_l_note
		{
			set
			{
				if(value)
				{
					this._DBNull_l_note=true;
					_isAssignment_l_note=true;
				}
				else
				{
					throw new Exception("_DBNull_l_note 不允许设置 false,如需取消NULL赋值 您可以赋值l_note!");
				}
			}
			get{return this._DBNull_l_note;}
		}

		public bool IsAssignment_l_note
		{
			set{this._isAssignment_l_note = value;}
			get{return this._isAssignment_l_note;}
		}
		
		public DateTime l_cdate
		{
			set
			{
				// Reads as DateTime.MinValue until assigned; nothing here fills in the current
				// time.
				this._l_cdate = value;
				_isAssignment_l_cdate=true;
				this._DBNull_l_cdate = false;
			}
			get{return this._l_cdate;}
		}
		
		public bool DBNull_l_cdate
		{
			set
			{
				if(value)
				{
					this._DBNull_l_cdate=true;
					_isAssignment_l_cdate=true;
				}
				else
				{
					throw new Exception("_DBNull_l_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值l_cdate!");
				}
			}
			get{return this._DBNull_l_cdate;}
		}

		public bool IsAssignment_l_cdate
		{
			set{this._isAssignment_l_cdate = value;}
			get{return this._isAssignment_l_cdate;}
		}
		
		public DateTime l_udate
		{
			set
			{
				// Assigning l_udate leaves l_cdate and its flags unchanged.
				this._l_udate = value;
				_isAssignment_l_udate=true;
				this._DBNull_l_udate = false;
			}
			get{return this._l_udate;}
		}
		
		public bool DBNull_l_udate
		{
			set
			{
				if(value)
				{
					this._DBNull_l_udate=true;
					_isAssignment_l_udate=true;
				}
				else
				{
					throw new Exception("_DBNull_l_udate 不允许设置 false,如需取消NULL赋值 您可以赋值l_udate!");
				}
			}
			get{return this._DBNull_l_udate;}
		}

		public bool IsAssignment_l_udate
		{
			set{this._isAssignment_l_udate = value;}
			get{return this._isAssignment_l_udate;}
		}
		
		#endregion Model
	}
}
