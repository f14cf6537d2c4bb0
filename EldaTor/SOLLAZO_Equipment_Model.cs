/*
 * Holds one record of seventeen typed values (Guid, int, string, DateTime, bool and decimal), each
 * tracked by a stored value, an assignment flag and a null flag. Assigning a value marks the
 * column assigned and not null; setting its null flag to true marks it null and assigned; setting
 * a null flag to false throws; assignment flags can be set either way by the caller. No setter
 * checks ranges or relations between columns, so limits such as the minimum and maximum booking
 * times hold only if whoever fills the object keeps them. Being [Serializable], the object carries
 * its flags with its values.
 */
using System;
namespace EldaTor
{
	[Serializable]
	public class SOLLAZO_Equipment_Model
	{
		public SOLLAZO_Equipment_Model()
		{}
		#region Model
		/// <summary>
		/// Each column has a value and two flags. A new instance has every value at its type
		/// default (Guid.Empty, 0, null, false, 0m, DateTime.MinValue) and every flag false, so
		/// nothing counts as assigned until a setter runs.
		/// </summary>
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
		private string _e_img;
		private bool _isAssignment_e_img;
		private bool _DBNull_e_img;
		private bool _e_allow;
		private bool _isAssignment_e_allow;
		private bool _DBNull_e_allow;
		private Guid _e_said;
		private bool _isAssignment_e_said;
		private bool _DBNull_e_said;
		private int _e_max;
		private bool _isAssignment_e_max;
		private bool _DBNull_e_max;
		private int _e_min;
		private bool _isAssignment_e_min;
		private bool _DBNull_e_min;
		private int _e_before;
		private bool _isAssignment_e_before;
		private bool _DBNull_e_before;
		private int _e_before2;
		private bool _isAssignment_e_before2;
		private bool _DBNull_e_before2;
		private decimal _e_fee;
		private bool _isAssignment_e_fee;
		private bool _DBNull_e_fee;
		private int _e_eno;
		private bool _isAssignment_e_eno;
		private bool _DBNull_e_eno;
		private int _e_top;
		private bool _isAssignment_e_top;
		private bool _DBNull_e_top;
		private int _e_left;
		private bool _isAssignment_e_left;
		private bool _DBNull_e_left;

		public Guid e_id
		{
			set
			{
				// Marks e_id assigned and cancels any earlier DBNull_e_id = true; no check is
				// made, so Guid.Empty is stored like any other id.
				this._e_id = value;
				_isAssignment_e_id=true;
				this._DBNull_e_id = false;
			}
			get{return this._e_id;}
		}
		
		/// <summary>
		/// Setting true flags the column null and assigned while _e_id keeps its last value, so
		/// e_id still returns it; read this flag first.
		/// </summary>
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
					// False is refused with a plain Exception; to leave the null state, assign
					// e_id, whose setter clears the flag.
					throw new Exception("_DBNull_e_id 不允许设置 false,如需取消NULL赋值 您可以赋值e_id!");
				}
			}
			get{return this._DBNull_e_id;}
		}

		/// <summary>
		/// The only flag settable both ways; clearing it does not clear _DBNull_e_id, so after
		/// IsAssignment_e_id = false a column can be unassigned and null at once.
		/// </summary>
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
				// Defaults to DateTime.MinValue when never assigned; check IsAssignment_e_cdate to
				// tell an unset date from a real one.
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
				// Assigning e_udate changes no other column, e_cdate included; each timestamp is
				// set on its own.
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
		
		/// <summary>
		/// 图片路径
		/// </summary>
		public string e_img
		{
			set
			{
				// A null path assigned here counts as an assigned, non-null value; only
				// DBNull_e_img = true sets the null flag.
				this._e_img = value;
				_isAssignment_e_img=true;
				this._DBNull_e_img = false;
			}
			get{return this._e_img;}
		}

		public bool DBNull_e_img
		{
			set
			{
				if(value)
				{
					this._DBNull_e_img=true;
					_isAssignment_e_img=true;
				}
				else
				{
					throw new Exception("_DBNull_e_img 不允许设置 false,如需取消NULL赋值 您可以赋值e_img!");
				}
			}
			get{return this._DBNull_e_img;}
		}

		public bool IsAssignment_e_img
		{
			set{this._isAssignment_e_img = value;}
			get{return this._isAssignment_e_img;}
		}

		/// <summary>
		/// 允许预约
		/// </summary>
		public bool e_allow
		{
			set
			{
				// Together with DBNull_e_allow this gives three states: true, false and null. The
				// default false with IsAssignment_e_allow still false means nothing was set, not
				// that booking is refused.
				this._e_allow = value;
				_isAssignment_e_allow=true;
				this._DBNull_e_allow = false;
			}
			get{return this._e_allow;}
		}

		public bool DBNull_e_allow
		{
			set
			{
				if(value)
				{
					this._DBNull_e_allow=true;
					_isAssignment_e_allow=true;
				}
				else
				{
					throw new Exception("_DBNull_e_allow 不允许设置 false,如需取消NULL赋值 您可以赋值e_allow!");
				}
			}
			get{return this._DBNull_e_allow;}
		}

		public bool IsAssignment_e_allow
		{
			set{this._isAssignment_e_allow = value;}
			get{return this._isAssignment_e_allow;}
		}

		/// <summary>
		/// 负责管理员
		/// </summary>
		public Guid e_said
		{
			set
			{
				// Defaults to Guid.Empty; any Guid is stored without checking that it refers to
				// anything.
				this._e_said = value;
				_isAssignment_e_said=true;
				this._DBNull_e_said = false;
			}
			get{return this._e_said;}
		}

		public bool DBNull_e_said
		{
			set
			{
				if(value)
				{
					this._DBNull_e_said=true;
					_isAssignment_e_said=true;
				}
				else
				{
					throw new Exception("_DBNull_e_said 不允许设置 false,如需取消NULL赋值 您可以赋值e_said!");
				}
			}
			get{return this._DBNull_e_said;}
		}

		public bool IsAssignment_e_said
		{
			set{this._isAssignment_e_said = value;}
			get{return this._isAssignment_e_said;}
		}

		/// <summary>
		/// 最长预约时间（分钟）
		/// </summary>
		public int e_max
		{
			set
			{
				// Any int is accepted, zero and negative included, and nothing compares it with
				// e_min; for example e_max = 30 with e_min = 60 is stored as given.
				this._e_max = value;
				_isAssignment_e_max=true;
				this._DBNull_e_max = false;
			}
			get{return this._e_max;}
		}

		public bool DBNull_e_max
		{
			set
			{
				if(value)
				{
					this._DBNull_e_max=true;
					_isAssignment_e_max=true;
				}
				else
				{
					throw new Exception("_DBNull_e_max 不允许设置 false,如需取消NULL赋值 您可以赋值e_max!");
				}
			}
			get{return this._DBNull_e_max;}
		}

		public bool IsAssignment_e_max
		{
			set{this._isAssignment_e_max = value;}
			get{return this._isAssignment_e_max;}
		}

		/// <summary>
		/// 最短预约时间（分钟）
		/// </summary>
		public int e_min
		{
			set
			{
				// Like e_max, any int is taken, so a zero minimum is stored as zero rather than
				// treated as missing; only DBNull_e_min marks it null.
				this._e_min = value;
				_isAssignment_e_min=true;
				this._DBNull_e_min = false;
			}
			get{return this._e_min;}
		}

		public bool DBNull_e_min
		{
			set
			{
				if(value)
				{
					this._DBNull_e_min=true;
					_isAssignment_e_min=true;
				}
				else
				{
					throw new Exception("_DBNull_e_min 不允许设置 false,如需取消NULL赋值 您可以赋值e_min!");
				}
			}
			get{return this._DBNull_e_min;}
		}

		public bool IsAssignment_e_min
		{
			set{this._isAssignment_e_min = value;}
			get{return this._isAssignment_e_min;}
		}

		/// <summary>
		/// 最长提前预约天数
		/// </summary>
		public int e_before
		{
			set
			{
				// Nothing ties this to e_before2; e_before = 3 with e_before2 = 7 is kept
				// unchanged.
				this._e_before = value;
				_isAssignment_e_before=true;
				this._DBNull_e_before = false;
			}
			get{return this._e_before;}
		}

		public bool DBNull_e_before
		{
			set
			{
				if(value)
				{
					this._DBNull_e_before=true;
					_isAssignment_e_before=true;
				}
				else
				{
					throw new Exception("_DBNull_e_before 不允许设置 false,如需取消NULL赋值 您可以赋值e_before!");
				}
			}
			get{return this._DBNull_e_before;}
		}

		public bool IsAssignment_e_before
		{
			set{this._isAssignment_e_before = value;}
			get{return this._isAssignment_e_before;}
		}

		/// <summary>
		/// 最短提前预约天数
		/// </summary>
		public int e_before2
		{
			set
			{
				this._e_before2 = value;
				_isAssignment_e_before2=true;
				this._DBNull_e_before2 = false;
			}
			get{return this._e_before2;}
		}

		public bool DBNull_e_before2
		{
			set
			{
				if(value)
				{
					this._DBNull_e_before2=true;
					_isAssignment_e_before2=true;
				}
				else
				{
					throw new Exception("_DBNull_e_before2 不允许设置 false,如需取消NULL赋值 您可以赋值e_before2!");
				}
			}
			get{return this._DBNull_e_before2;}
		}

		public bool IsAssignment_e_before2
		{
			set{this._isAssignment_e_before2 = value;}
			get{return this._isAssignment_e_before2;}
		}

		/// <summary>
		/// 收费标准（元/小时）
		/// </summary>
		public decimal e_fee
		{
			set
			{
				// Stored as decimal, so an amount such as 12.50 keeps its cents exactly; negative
				// fees are not rejected.
				this._e_fee = value;
				_isAssignment_e_fee=true;
				this._DBNull_e_fee = false;
			}
			get{return this._e_fee;}
		}

		public bool DBNull_e_fee
		{
			set
			{
				if(value)
				{
					this._DBNull_e_fee=true;
					_isAssignment_e_fee=true;
				}
				else
				{
					throw new Exception("_DBNull_e_fee 不允许设置 false,如需取消NULL赋值 您可以赋值e_fee!");
				}
			}
			get{return this._DBNull_e_fee;}
		}

		public bool IsAssignment_e_fee
		{
			set{this._isAssignment_e_fee = value;}
			get{return this._isAssignment_e_fee;}
		}

		/// <summary>
		/// 设备序号
		/// </summary>
		public int e_eno
		{
			set
			{
				// Independent of e_index; both are plain ints and neither setter checks
				// uniqueness.
				this._e_eno = value;
				_isAssignment_e_eno=true;
				this._DBNull_e_eno = false;
			}
			get{return this._e_eno;}
		}

		public bool DBNull_e_eno
		{
			set
			{
				if(value)
				{
					this._DBNull_e_eno=true;
					_isAssignment_e_eno=true;
				}
				else
				{
					throw new Exception("_DBNull_e_eno 不允许设置 false,如需取消NULL赋值 您可以赋值e_eno!");
				}
			}
			get{return this._DBNull_e_eno;}
		}

		public bool IsAssignment_e_eno
		{
			set{this._isAssignment_e_eno = value;}
			get{return this._isAssignment_e_eno;}
		}

		/// <summary>
		/// 位置（上）
		/// </summary>
		public int e_top
		{
			set
			{
				// e_top and e_left are stored separately; assigning one marks only that column
				// assigned, so a caller can change one coordinate and leave the other untouched.
				this._e_top = value;
				_isAssignment_e_top=true;
				this._DBNull_e_top = false;
			}
			get{return this._e_top;}
		}

		public bool DBNull_e_top
		{
			set
			{
				if(value)
				{
					this._DBNull_e_top=true;
					_isAssignment_e_top=true;
				}
				else
				{
					throw new Exception("_DBNull_e_top 不允许设置 false,如需取消NULL赋值 您可以赋值e_top!");
				}
			}
			get{return this._DBNull_e_top;}
		}

		public bool IsAssignment_e_top
		{
			set{this._isAssignment_e_top = value;}
			get{return this._isAssignment_e_top;}
		}

		/// <summary>
		/// 位置（左）
		/// </summary>
		public int e_left
		{
			set
			{
				this._e_left = value;
				_isAssignment_e_left=true;
				this._DBNull_e_left = false;
			}
			get{return this._e_left;}
		}

		public bool DBNull_e_left
		{
			set
			{
				if(value)
				{
					this._DBNull_e_left=true;
					_isAssignment_e_left=true;
				}
				else
				{
					throw new Exception("_DBNull_e_left 不允许设置 false,如需取消NULL赋值 您可以赋值e_left!");
				}
			}
			get{return this._DBNull_e_left;}
		}

		public bool IsAssignment_e_left
		{
			set{this._isAssignment_e_left = value;}
			get{return this._isAssignment_e_left;}
		}

		#endregion Model
	}
}
