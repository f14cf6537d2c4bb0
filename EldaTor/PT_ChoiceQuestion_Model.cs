/*
 * Holds one choice-question row as thirteen typed values, each paired with two flags: one records
 * whether the value was assigned, the other whether it was assigned as a database null. Every
 * value setter stores the value, marks it assigned and clears its null flag. Every DBNull setter
 * accepts only true, marks the field assigned and leaves the stored value untouched. Every
 * IsAssignment setter writes its own flag and nothing else. A field therefore reads as unassigned
 * (both flags false), set to a value (assigned, not null) or set to null (both true). No member
 * touches another field's state, so the thirteen fields are independent and can be set in any
 * order.
 */
using System;

namespace EldaTor
{
    /// <summary>
    ///PT_ChoiceQuestion_Model:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
	public class PT_ChoiceQuestion_Model
    {

        #region Model

        /// <summary>
        /// Backing store for pcq_id. It keeps its last assigned value, or the default of its type,
        /// even while the null flag is set.
        /// </summary>
        private Guid _pcq_id ;
        /// <summary>
        /// Starts false so that a fresh model reports pcq_id as never assigned. It becomes true
        /// through the pcq_id setter, through DBNull_pcq_id = true, or by writing
        /// IsAssignment_pcq_id directly.
        /// </summary>
        private bool _isAssignment_pcq_id = false ;
        /// <summary>
        /// True only after DBNull_pcq_id was set to true, and it stays true until the next pcq_id
        /// assignment clears it.
        /// </summary>
        private bool _DBNull_pcq_id = false;
        
		public Guid pcq_id
		{
			get
			{ 
			   return _pcq_id ;
			}
			set
			{
                _pcq_id = value;
				// Any assignment counts, including one that passes the default of the type. The
				// stored value alone cannot tell an explicit default from an untouched field; this
				// flag can.
				_isAssignment_pcq_id=true ;
				// Assigning a real value replaces an earlier null marking. Apart from building a
				// new model, this is the only way to turn DBNull_pcq_id back off.
				_DBNull_pcq_id=false;
			}		
		}

		public bool DBNull_pcq_id
		{
			get
			{ 
                return _DBNull_pcq_id;
            }
			set
			{
                // Only true is accepted. For example, pcq_id = g followed by DBNull_pcq_id = true
                // leaves the getter returning g with both flags true; a later pcq_id = h turns the
                // null flag off again.
                if (value == true)
                {
                    _DBNull_pcq_id = true;
                    _isAssignment_pcq_id=true;
                }
                else
                {
                    // Passing false throws a plain Exception instead of clearing the flag. A
                    // caller that wants the column to hold a value must assign pcq_id.
                    throw new Exception("_DBNull_pcq_id 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_id!");
                }
			}		
		}
		
		
		/// <summary>
		/// This flag is freely writable. Setting it to false marks the field unassigned without
		/// touching the stored value or the null flag, so DBNull_pcq_id can read true while this
		/// reads false.
		/// </summary>
		public bool IsAssignment_pcq_id
		{
			get
			{ 
                return _isAssignment_pcq_id;
                }
			set
			{
                _isAssignment_pcq_id = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pcq_qid follows the same three-state rules as pcq_id and has its own separate flags.
        /// </summary>
        private Guid _pcq_qid ;
        private bool _isAssignment_pcq_qid = false ;
        private bool _DBNull_pcq_qid = false;
        
		public Guid pcq_qid
		{
			get
			{ 
			   return _pcq_qid ;
			}
			set
			{
                _pcq_qid = value;
				_isAssignment_pcq_qid=true ;
				_DBNull_pcq_qid=false;
			}		
		}

		public bool DBNull_pcq_qid
		{
			get
			{ 
                return _DBNull_pcq_qid;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_qid = true;
                    _isAssignment_pcq_qid=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_qid 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_qid!");
                }
			}		
		}
		
		
		public bool IsAssignment_pcq_qid
		{
			get
			{ 
                return _isAssignment_pcq_qid;
                }
			set
			{
                _isAssignment_pcq_qid = value ;
                }		
		}
		
		
		
        /// <summary>
        /// Because pcq_vertical is a bool, false is a real assignment here. Only
        /// _isAssignment_pcq_vertical separates an explicit false from a field that was never set.
        /// </summary>
        private bool _pcq_vertical ;
        private bool _isAssignment_pcq_vertical = false ;
        private bool _DBNull_pcq_vertical = false;
        
		public bool pcq_vertical
		{
			get
			{ 
			   return _pcq_vertical ;
			}
			set
			{
                _pcq_vertical = value;
				_isAssignment_pcq_vertical=true ;
				_DBNull_pcq_vertical=false;
			}		
		}

		public bool DBNull_pcq_vertical
		{
			get
			{ 
                return _DBNull_pcq_vertical;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_vertical = true;
                    _isAssignment_pcq_vertical=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_vertical 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_vertical!");
                }
			}		
		}
		
		
		public bool IsAssignment_pcq_vertical
		{
			get
			{ 
                return _isAssignment_pcq_vertical;
                }
			set
			{
                _isAssignment_pcq_vertical = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pcq_index has no range check. Zero or negative numbers are stored as given and still
        /// mark the field assigned.
        /// </summary>
        private int _pcq_index ;
        private bool _isAssignment_pcq_index = false ;
        private bool _DBNull_pcq_index = false;
        
		public int pcq_index
		{
			get
			{ 
			   return _pcq_index ;
			}
			set
			{
                _pcq_index = value;
				_isAssignment_pcq_index=true ;
				_DBNull_pcq_index=false;
			}		
		}

		public bool DBNull_pcq_index
		{
			get
			{ 
                return _DBNull_pcq_index;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_index = true;
                    _isAssignment_pcq_index=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_index 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_index!");
                }
			}		
		}
		
		
		public bool IsAssignment_pcq_index
		{
			get
			{ 
                return _isAssignment_pcq_index;
                }
			set
			{
                _isAssignment_pcq_index = value ;
                }		
		}
		
		
		
        /// <summary>
        /// The backing fields for pcq_questionNo are spelled in lower case. The property and its
        /// DBNull_ and IsAssignment_ members all route to these three fields.
        /// </summary>
        private string _pcq_questionno ;
        private bool _isAssignment_pcq_questionno = false ;
        private bool _DBNull_pcq_questionno = false;
        
         /// <summary>
        ///参数说明:题号
        /// </summary>
		public string pcq_questionNo
		{
			get
			{ 
			   return _pcq_questionno ;
			}
			set
			{
                // Assigning a C# null stores null, marks the field assigned and clears the null
                // flag. A null string here is therefore distinct from a database null set through
                // DBNull_pcq_questionNo.
                _pcq_questionno = value;
				_isAssignment_pcq_questionno=true ;
				_DBNull_pcq_questionno=false;
			}		
		}

		public bool DBNull_pcq_questionNo
		{
			get
			{ 
                return _DBNull_pcq_questionno;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_questionno = true;
                    _isAssignment_pcq_questionno=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_questionno 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_questionno!");
                }
			}		
		}
		
		
		public bool IsAssignment_pcq_questionNo
		{
			get
			{ 
                return _isAssignment_pcq_questionno;
                }
			set
			{
                _isAssignment_pcq_questionno = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pcq_type stores any int. Nothing here limits it to the values in its description; for
        /// example, 2 would be kept and marked assigned.
        /// </summary>
        private int _pcq_type ;
        private bool _isAssignment_pcq_type = false ;
        private bool _DBNull_pcq_type = false;
        
         /// <summary>
        ///参数说明:0单选1多选
        /// </summary>
		public int pcq_type
		{
			get
			{ 
			   return _pcq_type ;
			}
			set
			{
                _pcq_type = value;
				_isAssignment_pcq_type=true ;
				_DBNull_pcq_type=false;
			}		
		}

		public bool DBNull_pcq_type
		{
			get
			{ 
                return _DBNull_pcq_type;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_type = true;
                    _isAssignment_pcq_type=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_type 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_type!");
                }
			}		
		}
		
		
		public bool IsAssignment_pcq_type
		{
			get
			{ 
                return _isAssignment_pcq_type;
                }
			set
			{
                _isAssignment_pcq_type = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pcq_question, pcq_tip and pcq_note are strings handled alike. A C# null passed to the
        /// setter counts as an assigned value, not as a database null.
        /// </summary>
        private string _pcq_question ;
        private bool _isAssignment_pcq_question = false ;
        private bool _DBNull_pcq_question = false;
        
         /// <summary>
        ///参数说明:大标题
        /// </summary>
		public string pcq_question
		{
			get
			{ 
			   return _pcq_question ;
			}
			set
			{
                _pcq_question = value;
				_isAssignment_pcq_question=true ;
				_DBNull_pcq_question=false;
			}		
		}

		public bool DBNull_pcq_question
		{
			get
			{ 
                return _DBNull_pcq_question;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_question = true;
                    _isAssignment_pcq_question=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_question 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_question!");
                }
			}		
		}
		
		
		public bool IsAssignment_pcq_question
		{
			get
			{ 
                return _isAssignment_pcq_question;
                }
			set
			{
                _isAssignment_pcq_question = value ;
                }		
		}
		
		
		
        /// <summary>
        /// As with pcq_question, only DBNull_pcq_tip = true marks a database null. The getter still
        /// returns whatever string was last assigned.
        /// </summary>
        private string _pcq_tip ;
        private bool _isAssignment_pcq_tip = false ;
        private bool _DBNull_pcq_tip = false;
        
         /// <summary>
        ///参数说明:小标题
        /// </summary>
		public string pcq_tip
		{
			get
			{ 
			   return _pcq_tip ;
			}
			set
			{
                _pcq_tip = value;
				_isAssignment_pcq_tip=true ;
				_DBNull_pcq_tip=false;
			}		
		}

		public bool DBNull_pcq_tip
		{
			get
			{ 
                return _DBNull_pcq_tip;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_tip = true;
                    _isAssignment_pcq_tip=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_tip 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_tip!");
                }
			}		
		}
		
		
		public bool IsAssignment_pcq_tip
		{
			get
			{ 
                return _isAssignment_pcq_tip;
                }
			set
			{
                _isAssignment_pcq_tip = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pcq_note has the same rules as the other strings. Setting IsAssignment_pcq_note to false
        /// un-marks it without discarding the text.
        /// </summary>
        private string _pcq_note ;
        private bool _isAssignment_pcq_note = false ;
        private bool _DBNull_pcq_note = false;
        
         /// <summary>
        ///参数说明:备注（标题描述）
        /// </summary>
		public string pcq_note
		{
			get
			{ 
			   return _pcq_note ;
			}
			set
			{
                _pcq_note = value;
				_isAssignment_pcq_note=true ;
				_DBNull_pcq_note=false;
			}		
		}

		public bool DBNull_pcq_note
		{
			get
			{ 
                return _DBNull_pcq_note;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_note = true;
                    _isAssignment_pcq_note=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_note 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_note!");
                }
			}		
		}
		
		
		public bool IsAssignment_pcq_note
		{
			get
			{ 
                return _isAssignment_pcq_note;
                }
			set
			{
                _isAssignment_pcq_note = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pcq_cancel reads false on an unassigned model. Check IsAssignment_pcq_cancel before
        /// treating false as a chosen value.
        /// </summary>
        private bool _pcq_cancel ;
        private bool _isAssignment_pcq_cancel = false ;
        private bool _DBNull_pcq_cancel = false;
        
         /// <summary>
        ///参数说明:取消
        /// </summary>
		public bool pcq_cancel
		{
			get
			{ 
			   return _pcq_cancel ;
			}
			set
			{
                _pcq_cancel = value;
				_isAssignment_pcq_cancel=true ;
				_DBNull_pcq_cancel=false;
			}		
		}

		public bool DBNull_pcq_cancel
		{
			get
			{ 
                return _DBNull_pcq_cancel;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_cancel = true;
                    _isAssignment_pcq_cancel=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_cancel 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_cancel!");
                }
			}		
		}
		
		
		public bool IsAssignment_pcq_cancel
		{
			get
			{ 
                return _isAssignment_pcq_cancel;
                }
			set
			{
                _isAssignment_pcq_cancel = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pcq_sort is separate from pcq_index. Each has its own flags, and setting one does not
        /// affect the other.
        /// </summary>
        private int _pcq_sort ;
        private bool _isAssignment_pcq_sort = false ;
        private bool _DBNull_pcq_sort = false;
        
         /// <summary>
        ///参数说明:排序
        /// </summary>
		public int pcq_sort
		{
			get
			{ 
			   return _pcq_sort ;
			}
			set
			{
                _pcq_sort = value;
				_isAssignment_pcq_sort=true ;
				_DBNull_pcq_sort=false;
			}		
		}

		public bool DBNull_pcq_sort
		{
			get
			{ 
                return _DBNull_pcq_sort;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_sort = true;
                    _isAssignment_pcq_sort=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_sort 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_sort!");
                }
			}		
		}
		
		
		public bool IsAssignment_pcq_sort
		{
			get
			{ 
                return _isAssignment_pcq_sort;
                }
			set
			{
                _isAssignment_pcq_sort = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pcq_cdate holds DateTime's default until assigned, and a null marking does not reset it.
        /// For example, after pcq_cdate = t and DBNull_pcq_cdate = true, the getter still returns
        /// t.
        /// </summary>
        private DateTime _pcq_cdate ;
        private bool _isAssignment_pcq_cdate = false ;
        private bool _DBNull_pcq_cdate = false;
        
         /// <summary>
        ///参数说明:创建时间
        /// </summary>
		public DateTime pcq_cdate
		{
			get
			{ 
			   return _pcq_cdate ;
			}
			set
			{
                _pcq_cdate = value;
				_isAssignment_pcq_cdate=true ;
				_DBNull_pcq_cdate=false;
			}		
		}

		public bool DBNull_pcq_cdate
		{
			get
			{ 
                return _DBNull_pcq_cdate;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_cdate = true;
                    _isAssignment_pcq_cdate=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_cdate!");
                }
			}		
		}
		
		
		public bool IsAssignment_pcq_cdate
		{
			get
			{ 
                return _isAssignment_pcq_cdate;
                }
			set
			{
                _isAssignment_pcq_cdate = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pcq_udate follows the same rules as pcq_cdate. Neither is filled in by this class, so
        /// each counts as assigned only after a caller sets it.
        /// </summary>
        private DateTime _pcq_udate ;
        private bool _isAssignment_pcq_udate = false ;
        private bool _DBNull_pcq_udate = false;
        
         /// <summary>
        ///参数说明:修改时间
        /// </summary>
		public DateTime pcq_udate
		{
			get
			{ 
			   return _pcq_udate ;
			}
			set
			{
                _pcq_udate = value;
				_isAssignment_pcq_udate=true ;
				_DBNull_pcq_udate=false;
			}		
		}

		public bool DBNull_pcq_udate
		{
			get
			{ 
                return _DBNull_pcq_udate;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pcq_udate = true;
                    _isAssignment_pcq_udate=true;
                }
                else
                {
                    throw new Exception("_DBNull_pcq_udate 不允许设置 false,如需取消NULL赋值 您可以赋值pcq_udate!");
                }
			}		
		}
		
		
		/// <summary>
		/// Writing true here without assigning pcq_udate marks the default DateTime as an assigned
		/// value.
		/// </summary>
		public bool IsAssignment_pcq_udate
		{
			get
			{ 
                return _isAssignment_pcq_udate;
                }
			set
			{
                _isAssignment_pcq_udate = value ;
                }		
		}
		
		
		#endregion Model

	}
}
