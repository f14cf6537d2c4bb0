/*
 * Holds one questionnaire record with ten fields, each kept as a value plus an assigned flag and a
 * null flag. A value setter stores the value, sets assigned and clears null; a DBNull setter
 * accepts only true and then sets both flags, throwing on false. The IsAssignment properties can
 * be read to see which fields were written, and reset to start tracking again, independently per
 * field.
 */
using System;

namespace EldaTor
{
	public class QE_Questionnaire_Model{		
		#region Private Variable		
		/// <summary>
		/// A fresh instance leaves every value at its default and both flags false, which is the
		/// untouched state each field starts in.
		/// </summary>
		private Guid _q_id;
        
		/// <summary>
		/// Set by q_id and DBNull_q_id, cleared only through IsAssignment_q_id.
		/// </summary>
		private bool _isAssignment_q_id;
		/// <summary>
		/// Cleared only by assigning q_id; resetting IsAssignment_q_id leaves it as is.
		/// </summary>
		private bool _DBNull_q_id;
		private string _q_name;
        
		private bool _isAssignment_q_name;
		private bool _DBNull_q_name;
		private int _q_index;
        
		private bool _isAssignment_q_index;
		private bool _DBNull_q_index;
		private int _q_sort;
        
		private bool _isAssignment_q_sort;
		private bool _DBNull_q_sort;
		private string _q_description;
        
		private bool _isAssignment_q_description;
		private bool _DBNull_q_description;
		private string _q_note;
        
		private bool _isAssignment_q_note;
		private bool _DBNull_q_note;
		private bool _q_complete;
        
		private bool _isAssignment_q_complete;
		private bool _DBNull_q_complete;
		private DateTime _q_cdate;
        
		private bool _isAssignment_q_cdate;
		private bool _DBNull_q_cdate;
		private DateTime _q_udate;
        
		private bool _isAssignment_q_udate;
		private bool _DBNull_q_udate;
		private Guid _q_createuser;
        
		private bool _isAssignment_q_createuser;
		private bool _DBNull_q_createuser;
		#endregion
		
		#region Model 
		
		public Guid q_id{
			get { return _q_id; }
			set { 
				  _q_id=value;
				  // Setting the assigned flag and dropping the null mark in one step lets a later
				  // value override an earlier DBNull_q_id=true.
				  _isAssignment_q_id=true;
				  _DBNull_q_id=false;
			}
		}

		public bool DBNull_q_id {
			get { return _DBNull_q_id; }
			set {
				  // Rejecting false leaves one way out of the null state: assigning q_id itself,
				  // as the exception message says.
				  if (value==true) 
				  {
					// Only flags change here; _q_id keeps whatever Guid it held, so its getter can
					// still return a value while the field is marked null.
					_DBNull_q_id=value;	_isAssignment_q_id=value;
				  }
				  else
				   throw new Exception("_DBNull_q_id 不允许设置 false,如需取消NULL赋值 您可以赋值q_id!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_q_id {
			get { return _isAssignment_q_id; }
			// Resetting to false touches neither _q_id nor _DBNull_q_id.
			set { _isAssignment_q_id = value; }
		}
		/// <summary>
		/// A null string assigned here is recorded as assigned and not null-marked, which differs
		/// from writing DBNull_q_name=true.
		/// </summary>
		public string q_name{
			get { return _q_name; }
			set { 
				  _q_name=value;
				  _isAssignment_q_name=true;
				  _DBNull_q_name=false;
			}
		}

		public bool DBNull_q_name {
			get { return _DBNull_q_name; }
			set {
				  if (value==true) 
				  {
					_DBNull_q_name=value;	_isAssignment_q_name=value;
				  }
				  else
				   throw new Exception("_DBNull_q_name 不允许设置 false,如需取消NULL赋值 您可以赋值q_name!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_q_name {
			get { return _isAssignment_q_name; }
			set { _isAssignment_q_name = value; }
		}
		public int q_index{
			get { return _q_index; }
			set { 
				  _q_index=value;
				  _isAssignment_q_index=true;
				  _DBNull_q_index=false;
			}
		}

		public bool DBNull_q_index {
			get { return _DBNull_q_index; }
			set {
				  if (value==true) 
				  {
					_DBNull_q_index=value;	_isAssignment_q_index=value;
				  }
				  else
				   throw new Exception("_DBNull_q_index 不允许设置 false,如需取消NULL赋值 您可以赋值q_index!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_q_index {
			get { return _isAssignment_q_index; }
			set { _isAssignment_q_index = value; }
		}
		/// <summary>
		/// Trace: q_sort=3 gives assigned true, null false; DBNull_q_sort=true then keeps 3 with
		/// both flags true; IsAssignment_q_sort=false leaves null true but assigned false.
		/// </summary>
		public int q_sort{
			get { return _q_sort; }
			set { 
				  _q_sort=value;
				  _isAssignment_q_sort=true;
				  _DBNull_q_sort=false;
			}
		}

		public bool DBNull_q_sort {
			get { return _DBNull_q_sort; }
			set {
				  if (value==true) 
				  {
					_DBNull_q_sort=value;	_isAssignment_q_sort=value;
				  }
				  else
				   throw new Exception("_DBNull_q_sort 不允许设置 false,如需取消NULL赋值 您可以赋值q_sort!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_q_sort {
			get { return _isAssignment_q_sort; }
			set { _isAssignment_q_sort = value; }
		}
		public string q_description{
			get { return _q_description; }
			set { 
				  _q_description=value;
				  _isAssignment_q_description=true;
				  _DBNull_q_description=false;
			}
		}

		public bool DBNull_q_description {
			get { return _DBNull_q_description; }
			set {
				  if (value==true) 
				  {
					_DBNull_q_description=value;	_isAssignment_q_description=value;
				  }
				  else
				   throw new Exception("_DBNull_q_description 不允许设置 false,如需取消NULL赋值 您可以赋值q_description!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_q_description {
			get { return _isAssignment_q_description; }
			set { _isAssignment_q_description = value; }
		}
		public string q_note{
			get { return _q_note; }
			set { 
				  _q_note=value;
				  _isAssignment_q_note=true;
				  _DBNull_q_note=false;
			}
		}

		public bool DBNull_q_note {
			get { return _DBNull_q_note; }
			set {
				  if (value==true) 
				  {
					_DBNull_q_note=value;	_isAssignment_q_note=value;
				  }
				  else
				   throw new Exception("_DBNull_q_note 不允许设置 false,如需取消NULL赋值 您可以赋值q_note!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_q_note {
			get { return _isAssignment_q_note; }
			set { _isAssignment_q_note = value; }
		}
		/// <summary>
		/// Since a bool reads false by default, IsAssignment_q_complete is the only sign that false
		/// was written on purpose.
		/// </summary>
		public bool q_complete{
			get { return _q_complete; }
			set { 
				  _q_complete=value;
				  _isAssignment_q_complete=true;
				  _DBNull_q_complete=false;
			}
		}

		public bool DBNull_q_complete {
			get { return _DBNull_q_complete; }
			set {
				  if (value==true) 
				  {
					_DBNull_q_complete=value;	_isAssignment_q_complete=value;
				  }
				  else
				   throw new Exception("_DBNull_q_complete 不允许设置 false,如需取消NULL赋值 您可以赋值q_complete!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_q_complete {
			get { return _isAssignment_q_complete; }
			set { _isAssignment_q_complete = value; }
		}
		/// <summary>
		/// Until assigned, q_cdate reads DateTime.MinValue, and the getter gives no hint whether
		/// that came from a write.
		/// </summary>
		public DateTime q_cdate{
			get { return _q_cdate; }
			set { 
				  _q_cdate=value;
				  _isAssignment_q_cdate=true;
				  _DBNull_q_cdate=false;
			}
		}

		public bool DBNull_q_cdate {
			get { return _DBNull_q_cdate; }
			set {
				  if (value==true) 
				  {
					_DBNull_q_cdate=value;	_isAssignment_q_cdate=value;
				  }
				  else
				   throw new Exception("_DBNull_q_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值q_cdate!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_q_cdate {
			get { return _isAssignment_q_cdate; }
			set { _isAssignment_q_cdate = value; }
		}
		public DateTime q_udate{
			get { return _q_udate; }
			set { 
				  _q_udate=value;
				  _isAssignment_q_udate=true;
				  _DBNull_q_udate=false;
			}
		}

		public bool DBNull_q_udate {
			get { return _DBNull_q_udate; }
			set {
				  if (value==true) 
				  {
					_DBNull_q_udate=value;	_isAssignment_q_udate=value;
				  }
				  else
				   throw new Exception("_DBNull_q_udate 不允许设置 false,如需取消NULL赋值 您可以赋值q_udate!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_q_udate {
			get { return _isAssignment_q_udate; }
			set { _isAssignment_q_udate = value; }
		}
		/// <summary>
		/// The property name q_createUser differs in case from the backing field _q_createuser; the
		/// exception text uses the field's lower-case spelling.
		/// </summary>
		public Guid q_createUser{
			get { return _q_createuser; }
			set { 
				  _q_createuser=value;
				  _isAssignment_q_createuser=true;
				  _DBNull_q_createuser=false;
			}
		}

		public bool DBNull_q_createUser {
			get { return _DBNull_q_createuser; }
			set {
				  if (value==true) 
				  {
					// As in every DBNull setter, the value in _q_createuser is kept while both
					// flags turn true.
					_DBNull_q_createuser=value;	_isAssignment_q_createuser=value;
				  }
				  else
				   throw new Exception("_DBNull_q_createuser 不允许设置 false,如需取消NULL赋值 您可以赋值q_createuser!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_q_createUser {
			get { return _isAssignment_q_createuser; }
			// Each of the ten IsAssignment setters resets one field only, with no shared reset
			// across the class.
			set { _isAssignment_q_createuser = value; }
		}
		#endregion
		
	}
}
