/*
 * Holds one admin record as eleven fields, each backed by three private members: the stored value,
 * a flag saying it was assigned, and a flag saying it should be treated as database NULL. Every
 * value setter records the value, sets the assigned flag and clears the NULL flag. Each DBNull_
 * setter accepts only true and sets both flags, so a caller can tell apart an untouched field, a
 * field given a value, and a field marked NULL. The three enums at the end give explicit integer
 * codes for work-hour modes, review states and user roles.
 */
using System;

namespace EldaTor
{
	/// <summary>
	/// SOLLAZO_SystemAdmin:实体类
	/// </summary>
	 
	public class SOLLAZO_SystemAdmin_Model
	{
		#region Model
		/// <summary>
		/// Each field repeats this triple of value, assigned flag and NULL flag. On a new instance
		/// both flags are false and the value is the type's default, so the flags, not the value,
		/// show whether anything was set.
		/// </summary>
		private Guid _sa_id;
		private bool _isAssignment_sa_id;
		private bool _DBNull_sa_id;

		private int _sa_index;
		private bool _isAssignment_sa_index;
		private bool _DBNull_sa_index;

		private string _sa_user;
		private bool _isAssignment_sa_user;
		private bool _DBNull_sa_user;

		private string _sa_pass;
		private bool _isAssignment_sa_pass;
		private bool _DBNull_sa_pass;

		private string _sa_name;
		private bool _isAssignment_sa_name;
		private bool _DBNull_sa_name;

		private string _sa_note;
		private bool _isAssignment_sa_note;
		private bool _DBNull_sa_note;

		private string _sa_question;
		private bool _isAssignment_sa_question;
		private bool _DBNull_sa_question;

		private string _sa_answer;
		private bool _isAssignment_sa_answer;
		private bool _DBNull_sa_answer;

		private string _sa_phone;
		private bool _isAssignment_sa_phone;
		private bool _DBNull_sa_phone;

		private DateTime _sa_cdate;
		private bool _isAssignment_sa_cdate;
		private bool _DBNull_sa_cdate;

		private DateTime _sa_udate;
		private bool _isAssignment_sa_udate;
		private bool _DBNull_sa_udate;

		/// <summary>
		/// 唯一
		/// </summary>
		public Guid sa_id
		{
			// The order of these three writes is what keeps the flags consistent. After
			// DBNull_sa_id = true, assigning sa_id leaves IsAssignment_sa_id true and DBNull_sa_id
			// false, so the NULL mark is replaced by the value.
			set
			{
			    _sa_id = value;
				_isAssignment_sa_id = true;
				_DBNull_sa_id = false;
			}
			get
			{
			    return _sa_id;
			}
		}
		/// <summary>
		/// This is one-way: true marks the field NULL and assigned, but the stored _sa_id is left
		/// untouched, so the getter of sa_id still returns whatever was there before. Only
		/// assigning sa_id leaves the NULL state.
		/// </summary>
		public bool DBNull_sa_id
		{
			set
			{
			    if(value)
                {
                    _DBNull_sa_id = true;
                    _isAssignment_sa_id = true;
            }
			    else
			    {
			        // Passing false always throws a plain System.Exception rather than clearing
			        // the flag, so callers cannot unmark NULL without supplying a value.
			        throw new System.Exception("_DBNull_sa_id 不允许设置 false,如需取消NULL赋值 您可以赋值sa_id!");
                }
			}
			get
			{
			    return _DBNull_sa_id;
			}
		}
		/// <summary>
		/// Unlike the value and DBNull_ setters, this writes the flag directly and never touches
		/// _DBNull_sa_id. Setting it to false after DBNull_sa_id = true leaves DBNull_sa_id true
		/// while IsAssignment_sa_id reads false.
		/// </summary>
		public bool IsAssignment_sa_id
		{
			set
			{
			    _isAssignment_sa_id = value;
			}
			get
			{
			    return _isAssignment_sa_id;
			}
		}		
		/// <summary>
		/// An unset sa_index reads as 0, the same as an explicit 0. Only IsAssignment_sa_index
		/// distinguishes the two.
		/// </summary>
		public int sa_index
		{
			set
			{
			    _sa_index = value;
				_isAssignment_sa_index = true;
				_DBNull_sa_index = false;
			}
			get
			{
			    return _sa_index;
			}
		}
		public bool DBNull_sa_index
		{
			set
			{
			    if(value)
                {
                    _DBNull_sa_index = true;
                    _isAssignment_sa_index = true;
            }
			    else
			    {
			        throw new System.Exception("_DBNull_sa_index 不允许设置 false,如需取消NULL赋值 您可以赋值sa_index!");
                }
			}
			get
			{
			    return _DBNull_sa_index;
			}
		}
		public bool IsAssignment_sa_index
		{
			set
			{
			    _isAssignment_sa_index = value;
			}
			get
			{
			    return _isAssignment_sa_index;
			}
		}		
		/// <summary>
		/// A C# null passed here still counts as assigned and clears the NULL flag. A null string
		/// value and DBNull_sa_user = true are therefore two different states.
		/// </summary>
		public string sa_user
		{
			set
			{
			    _sa_user = value;
				_isAssignment_sa_user = true;
				_DBNull_sa_user = false;
			}
			get
			{
			    return _sa_user;
			}
		}
		public bool DBNull_sa_user
		{
			set
			{
			    if(value)
                {
                    _DBNull_sa_user = true;
                    _isAssignment_sa_user = true;
            }
			    else
			    {
			        throw new System.Exception("_DBNull_sa_user 不允许设置 false,如需取消NULL赋值 您可以赋值sa_user!");
                }
			}
			get
			{
			    return _DBNull_sa_user;
			}
		}
		public bool IsAssignment_sa_user
		{
			set
			{
			    _isAssignment_sa_user = value;
			}
			get
			{
			    return _isAssignment_sa_user;
			}
		}	
		public string sa_pass
		{
			set
			{
			    _sa_pass = value;
				_isAssignment_sa_pass = true;
				_DBNull_sa_pass = false;
			}
			get
			{
			    return _sa_pass;
			}
		}
		public bool DBNull_sa_pass
		{
			set
			{
			    if(value)
                {
                    _DBNull_sa_pass = true;
                    _isAssignment_sa_pass = true;
            }
			    else
			    {
			        throw new System.Exception("_DBNull_sa_pass 不允许设置 false,如需取消NULL赋值 您可以赋值sa_pass!");
                }
			}
			get
			{
			    return _DBNull_sa_pass;
			}
		}
		public bool IsAssignment_sa_pass
		{
			set
			{
			    _isAssignment_sa_pass = value;
			}
			get
			{
			    return _isAssignment_sa_pass;
			}
		}	
		public string sa_name
		{
			set
			{
			    _sa_name = value;
				_isAssignment_sa_name = true;
				_DBNull_sa_name = false;
			}
			get
			{
			    return _sa_name;
			}
		}
		public bool DBNull_sa_name
		{
			set
			{
			    if(value)
                {
                    _DBNull_sa_name = true;
                    _isAssignment_sa_name = true;
            }
			    else
			    {
			        throw new System.Exception("_DBNull_sa_name 不允许设置 false,如需取消NULL赋值 您可以赋值sa_name!");
                }
			}
			get
			{
			    return _DBNull_sa_name;
			}
		}
		public bool IsAssignment_sa_name
		{
			set
			{
			    _isAssignment_sa_name = value;
			}
			get
			{
			    return _isAssignment_sa_name;
			}
		}	
		/// <summary>
		/// Follows the same three-member rule as the other fields. Each field's flags are
		/// independent, so marking one field NULL never affects another.
		/// </summary>
		public string sa_note
		{
			set
			{
			    _sa_note = value;
				_isAssignment_sa_note = true;
				_DBNull_sa_note = false;
			}
			get
			{
			    return _sa_note;
			}
		}
		public bool DBNull_sa_note
		{
			set
			{
			    if(value)
                {
                    _DBNull_sa_note = true;
                    _isAssignment_sa_note = true;
            }
			    else
			    {
			        throw new System.Exception("_DBNull_sa_note 不允许设置 false,如需取消NULL赋值 您可以赋值sa_note!");
                }
			}
			get
			{
			    return _DBNull_sa_note;
			}
		}
		public bool IsAssignment_sa_note
		{
			set
			{
			    _isAssignment_sa_note = value;
			}
			get
			{
			    return _isAssignment_sa_note;
			}
		}	
		public string sa_question
		{
			set
			{
			    _sa_question = value;
				_isAssignment_sa_question = true;
				_DBNull_sa_question = false;
			}
			get
			{
			    return _sa_question;
			}
		}
		public bool DBNull_sa_question
		{
			set
			{
			    if(value)
                {
                    _DBNull_sa_question = true;
                    _isAssignment_sa_question = true;
            }
			    else
			    {
			        throw new System.Exception("_DBNull_sa_question 不允许设置 false,如需取消NULL赋值 您可以赋值sa_question!");
                }
			}
			get
			{
			    return _DBNull_sa_question;
			}
		}
		public bool IsAssignment_sa_question
		{
			set
			{
			    _isAssignment_sa_question = value;
			}
			get
			{
			    return _isAssignment_sa_question;
			}
		}	
		public string sa_answer
		{
			set
			{
			    _sa_answer = value;
				_isAssignment_sa_answer = true;
				_DBNull_sa_answer = false;
			}
			get
			{
			    return _sa_answer;
			}
		}
		public bool DBNull_sa_answer
		{
			set
			{
			    if(value)
                {
                    _DBNull_sa_answer = true;
                    _isAssignment_sa_answer = true;
            }
			    else
			    {
			        throw new System.Exception("_DBNull_sa_answer 不允许设置 false,如需取消NULL赋值 您可以赋值sa_answer!");
                }
			}
			get
			{
			    return _DBNull_sa_answer;
			}
		}
		public bool IsAssignment_sa_answer
		{
			set
			{
			    _isAssignment_sa_answer = value;
			}
			get
			{
			    return _isAssignment_sa_answer;
			}
		}	
		public string sa_phone
		{
			set
			{
			    _sa_phone = value;
				_isAssignment_sa_phone = true;
				_DBNull_sa_phone = false;
			}
			get
			{
			    return _sa_phone;
			}
		}
		public bool DBNull_sa_phone
		{
			set
			{
			    if(value)
                {
                    _DBNull_sa_phone = true;
                    _isAssignment_sa_phone = true;
            }
			    else
			    {
			        throw new System.Exception("_DBNull_sa_phone 不允许设置 false,如需取消NULL赋值 您可以赋值sa_phone!");
                }
			}
			get
			{
			    return _DBNull_sa_phone;
			}
		}
		public bool IsAssignment_sa_phone
		{
			set
			{
			    _isAssignment_sa_phone = value;
			}
			get
			{
			    return _isAssignment_sa_phone;
			}
		}	
		/// <summary>
		/// Until assigned, sa_cdate returns DateTime.MinValue, the default for DateTime. Its flags
		/// tell whether that value was actually set.
		/// </summary>
		public DateTime sa_cdate
		{
			set
			{
			    _sa_cdate = value;
				_isAssignment_sa_cdate = true;
				_DBNull_sa_cdate = false;
			}
			get
			{
			    return _sa_cdate;
			}
		}
		public bool DBNull_sa_cdate
		{
			set
			{
			    if(value)
                {
                    _DBNull_sa_cdate = true;
                    _isAssignment_sa_cdate = true;
            }
			    else
			    {
			        throw new System.Exception("_DBNull_sa_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值sa_cdate!");
                }
			}
			get
			{
			    return _DBNull_sa_cdate;
			}
		}
		public bool IsAssignment_sa_cdate
		{
			set
			{
			    _isAssignment_sa_cdate = value;
			}
			get
			{
			    return _isAssignment_sa_cdate;
			}
		}	
		/// <summary>
		/// Same pattern as sa_cdate but with its own flags, so the two dates can be assigned or
		/// marked NULL separately.
		/// </summary>
		public DateTime sa_udate
		{
			set
			{
			    _sa_udate = value;
				_isAssignment_sa_udate = true;
				_DBNull_sa_udate = false;
			}
			get
			{
			    return _sa_udate;
			}
		}
		/// <summary>
		/// As with every DBNull_ property, setting true leaves the stored date unchanged. Reading
		/// sa_udate afterwards still returns the earlier value or DateTime.MinValue.
		/// </summary>
		public bool DBNull_sa_udate
		{
			set
			{
			    if(value)
                {
                    _DBNull_sa_udate = true;
                    _isAssignment_sa_udate = true;
            }
			    else
			    {
			        throw new System.Exception("_DBNull_sa_udate 不允许设置 false,如需取消NULL赋值 您可以赋值sa_udate!");
                }
			}
			get
			{
			    return _DBNull_sa_udate;
			}
		}
		public bool IsAssignment_sa_udate
		{
			set
			{
			    _isAssignment_sa_udate = value;
			}
			get
			{
			    return _isAssignment_sa_udate;
			}
		}	
		#endregion Model
	}
    /// <summary>
    /// The codes are explicit and sequential, not bit flags. Fixed_Distribution (1) is its own
    /// value, not Fixed (0) combined with Distribution (2), so it cannot be tested with bitwise
    /// checks.
    /// </summary>
    public enum UseTimeDistribution
    {
        Fixed=0,//固定工时
        Fixed_Distribution = 1,//固定工时&分布工时任务
        Distribution=2//分布工时任务
    }
    /// <summary>
    /// NotVerify is -1, so default(Verify), and any enum field left unset, reads as Not_Passed (0)
    /// rather than NotVerify. Code that means "not yet reviewed" must set NotVerify explicitly.
    /// </summary>
    public enum Verify
    {
        NotVerify = -1,//未审核
        Passed = 1,//通过
        Not_Passed = 0//未通过
     }
    /// <summary>
    /// 用户角色
    /// </summary>
    public enum UserRole
    {
        /// <summary>
        /// User is 0, so an unset UserRole value is User. The trailing comma after
        /// DepartmentManager is allowed in C# and adds no member.
        /// </summary>
        User = 0,//用户
        Manager = 1,//项目经理
        DepartmentManager = 2,//部门主管
    }
}
