/*
 * Holds one record of the SOLLAZO_BookingTime table as five columns, each stored with an assigned
 * flag and a NULL flag. Writing a value marks the column assigned and not NULL, while setting the
 * NULL property to true marks it assigned and NULL, and passing false throws. The flags let
 * reading code tell apart unset columns, columns set to their type's default, and columns meant to
 * be NULL. The columns are independent of one another.
 */
using System;
namespace EldaTor
{
	/// <summary>
	/// 表SOLLAZO_BookingTime 
	/// </summary>
	public class SOLLAZO_BookingTime_Model
	{
								/// <summary>
								/// Starts as Guid.Empty; assigning Guid.Empty still sets the
								/// assigned flag.
								/// </summary>
								private System.Guid _bt_id ;
						private bool _isAssignment_bt_id = false;
		public System.Guid bt_id
		{
			set
			{
				_bt_id = value;
				_isAssignment_bt_id = true;
				 _DBNull_bt_id = false;
			}
			get{ return _bt_id; }
		}
		private bool _DBNull_bt_id;
        public bool DBNull_bt_id
		{
			set
			{
				if (value == true)
				{
					_DBNull_bt_id = true;
					_isAssignment_bt_id = true;
				}
				else
				{
					 throw new Exception("_DBNull_bt_id 不允许设置 false,如需取消NULL赋值 您可以赋值bt_id!");
				}
			}
			get{ return _DBNull_bt_id; }
		}
        public bool IsAssignment_bt_id
		{
			set{ _isAssignment_bt_id = value; }
			get{ return _isAssignment_bt_id; }
		}
						
		/// <summary>
		/// Stored as given; nothing here checks that it matches any other object.
		/// </summary>
		private System.Guid _bt_bid ;
						private bool _isAssignment_bt_bid = false;
		public System.Guid bt_bid
		{
			set
			{
				_bt_bid = value;
				_isAssignment_bt_bid = true;
				 _DBNull_bt_bid = false;
			}
			get{ return _bt_bid; }
		}
		private bool _DBNull_bt_bid;
        public bool DBNull_bt_bid
		{
			set
			{
				if (value == true)
				{
					_DBNull_bt_bid = true;
					_isAssignment_bt_bid = true;
				}
				else
				{
					 throw new Exception("_DBNull_bt_bid 不允许设置 false,如需取消NULL赋值 您可以赋值bt_bid!");
				}
			}
			get{ return _DBNull_bt_bid; }
		}
        public bool IsAssignment_bt_bid
		{
			set{ _isAssignment_bt_bid = value; }
			get{ return _isAssignment_bt_bid; }
		}
						
		/// <summary>
		/// Starts as DateTime.MinValue until assigned.
		/// </summary>
		private DateTime _bt_start ;
						private bool _isAssignment_bt_start = false;
		public DateTime bt_start
		{
			set
			{
				_bt_start = value;
				_isAssignment_bt_start = true;
				 _DBNull_bt_start = false;
			}
			get{ return _bt_start; }
		}
		private bool _DBNull_bt_start;
        public bool DBNull_bt_start
		{
			set
			{
				if (value == true)
				{
					_DBNull_bt_start = true;
					_isAssignment_bt_start = true;
				}
				else
				{
					 throw new Exception("_DBNull_bt_start 不允许设置 false,如需取消NULL赋值 您可以赋值bt_start!");
				}
			}
			get{ return _DBNull_bt_start; }
		}
        public bool IsAssignment_bt_start
		{
			set{ _isAssignment_bt_start = value; }
			get{ return _isAssignment_bt_start; }
		}
						
		/// <summary>
		/// No check here that bt_end falls after bt_start; each is stored as written.
		/// </summary>
		private DateTime _bt_end ;
						private bool _isAssignment_bt_end = false;
		public DateTime bt_end
		{
			set
			{
				_bt_end = value;
				_isAssignment_bt_end = true;
				 _DBNull_bt_end = false;
			}
			get{ return _bt_end; }
		}
		private bool _DBNull_bt_end;
        public bool DBNull_bt_end
		{
			set
			{
				if (value == true)
				{
					_DBNull_bt_end = true;
					_isAssignment_bt_end = true;
				}
				else
				{
					 throw new Exception("_DBNull_bt_end 不允许设置 false,如需取消NULL赋值 您可以赋值bt_end!");
				}
			}
			get{ return _DBNull_bt_end; }
		}
        public bool IsAssignment_bt_end
		{
			set{ _isAssignment_bt_end = value; }
			get{ return _isAssignment_bt_end; }
		}
						
		/// <summary>
		/// Defaults to 0, so only IsAssignment_bt_index shows whether a 0 was set on purpose.
		/// </summary>
		private int _bt_index ;
						private bool _isAssignment_bt_index = false;
		public int bt_index
		{
			set
			{
				_bt_index = value;
				_isAssignment_bt_index = true;
				 _DBNull_bt_index = false;
			}
			get{ return _bt_index; }
		}
		private bool _DBNull_bt_index;
        public bool DBNull_bt_index
		{
			set
			{
				if (value == true)
				{
					_DBNull_bt_index = true;
					_isAssignment_bt_index = true;
				}
				else
				{
					 throw new Exception("_DBNull_bt_index 不允许设置 false,如需取消NULL赋值 您可以赋值bt_index!");
				}
			}
			get{ return _DBNull_bt_index; }
		}
        /// <summary>
        /// Setting this to false leaves _DBNull_bt_index and the stored value unchanged.
        /// </summary>
        public bool IsAssignment_bt_index
		{
			set{ _isAssignment_bt_index = value; }
			get{ return _isAssignment_bt_index; }
		}
						   
	}
}
