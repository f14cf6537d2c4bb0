/*
 * Holds one choice-question record as a flat set of properties, where every field is backed by a
 * value plus two flags. Writing a value property stores it, marks the field as assigned and clears
 * its null mark. Writing the matching DBNull property with true marks the field both null and
 * assigned, and writing false throws. The IsAssignment properties expose the assigned flag and can
 * be reset freely, so callers can tell which fields were touched since the last reset. Each
 * field's trio of members shares only its own two flags, and no field depends on another.
 */
using System;

namespace EldaTor
{
	public class QE_ChoiceQuestion_Model{		
		#region Private Variable		
		/// <summary>
		/// Each field has the same trio: the stored value, an assigned flag and a null flag; a
		/// fresh instance has both flags false and the value at its type's default, such as
		/// Guid.Empty here.
		/// </summary>
		private Guid _ecq_id;
        
		/// <summary>
		/// True once ecq_id or DBNull_ecq_id has been set, until IsAssignment_ecq_id is written
		/// with false.
		/// </summary>
		private bool _isAssignment_ecq_id;
		/// <summary>
		/// Only becomes true through DBNull_ecq_id and goes back to false only when ecq_id is
		/// assigned.
		/// </summary>
		private bool _DBNull_ecq_id;
		private Guid _ecq_qid;
        
		private bool _isAssignment_ecq_qid;
		private bool _DBNull_ecq_qid;
		private bool _ecq_vertical;
        
		private bool _isAssignment_ecq_vertical;
		private bool _DBNull_ecq_vertical;
		private int _ecq_index;
        
		private bool _isAssignment_ecq_index;
		private bool _DBNull_ecq_index;
		private string _ecq_questionno;
        
		private bool _isAssignment_ecq_questionno;
		private bool _DBNull_ecq_questionno;
		private int _ecq_type;
        
		private bool _isAssignment_ecq_type;
		private bool _DBNull_ecq_type;
		private string _ecq_question;
        
		private bool _isAssignment_ecq_question;
		private bool _DBNull_ecq_question;
		private string _ecq_tip;
        
		private bool _isAssignment_ecq_tip;
		private bool _DBNull_ecq_tip;
		private string _ecq_note;
        
		private bool _isAssignment_ecq_note;
		private bool _DBNull_ecq_note;
		private int _ecq_sort;
        
		private bool _isAssignment_ecq_sort;
		private bool _DBNull_ecq_sort;
		private DateTime _ecq_cdate;
        
		private bool _isAssignment_ecq_cdate;
		private bool _DBNull_ecq_cdate;
		private DateTime _ecq_udate;
        
		private bool _isAssignment_ecq_udate;
		private bool _DBNull_ecq_udate;
		#endregion
		
		#region Model 
		
		public Guid ecq_id{
			get { return _ecq_id; }
			set { 
				  _ecq_id=value;
				  // Marking the field assigned and clearing the null mark together means the last
				  // write wins: a value set after DBNull_ecq_id=true cancels the null.
				  _isAssignment_ecq_id=true;
				  _DBNull_ecq_id=false;
			}
		}

		public bool DBNull_ecq_id {
			get { return _DBNull_ecq_id; }
			set {
				  // Only true is accepted; the exception message points callers to assigning
				  // ecq_id to undo a null, since that setter is the one place the null flag is
				  // cleared.
				  if (value==true) 
				  {
					// The stored _ecq_id is left as it was, so a null-marked field can still
					// return an old value from its getter; for example ecq_id set to some Guid and
					// then DBNull_ecq_id=true keeps that Guid with both flags true.
					_DBNull_ecq_id=value;	_isAssignment_ecq_id=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_id 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_id!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_id {
			get { return _isAssignment_ecq_id; }
			// Writing false clears only the assigned flag; the value and the null flag stay, so a
			// field reset after DBNull_ecq_id=true reads as not assigned yet still null.
			set { _isAssignment_ecq_id = value; }
		}
		public Guid ecq_qid{
			get { return _ecq_qid; }
			set { 
				  _ecq_qid=value;
				  _isAssignment_ecq_qid=true;
				  _DBNull_ecq_qid=false;
			}
		}

		public bool DBNull_ecq_qid {
			get { return _DBNull_ecq_qid; }
			set {
				  if (value==true) 
				  {
					_DBNull_ecq_qid=value;	_isAssignment_ecq_qid=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_qid 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_qid!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_qid {
			get { return _isAssignment_ecq_qid; }
			set { _isAssignment_ecq_qid = value; }
		}
		/// <summary>
		/// A bool field defaults to false, so only IsAssignment_ecq_vertical separates an explicit
		/// false from a never-set field.
		/// </summary>
		public bool ecq_vertical{
			get { return _ecq_vertical; }
			set { 
				  _ecq_vertical=value;
				  _isAssignment_ecq_vertical=true;
				  _DBNull_ecq_vertical=false;
			}
		}

		public bool DBNull_ecq_vertical {
			get { return _DBNull_ecq_vertical; }
			set {
				  if (value==true) 
				  {
					_DBNull_ecq_vertical=value;	_isAssignment_ecq_vertical=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_vertical 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_vertical!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_vertical {
			get { return _isAssignment_ecq_vertical; }
			set { _isAssignment_ecq_vertical = value; }
		}
		/// <summary>
		/// Like the other int fields, ecq_index reads 0 until assigned, and a 0 written on purpose
		/// is told apart only by its assigned flag.
		/// </summary>
		public int ecq_index{
			get { return _ecq_index; }
			set { 
				  _ecq_index=value;
				  _isAssignment_ecq_index=true;
				  _DBNull_ecq_index=false;
			}
		}

		public bool DBNull_ecq_index {
			get { return _DBNull_ecq_index; }
			set {
				  if (value==true) 
				  {
					_DBNull_ecq_index=value;	_isAssignment_ecq_index=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_index 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_index!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_index {
			get { return _isAssignment_ecq_index; }
			set { _isAssignment_ecq_index = value; }
		}
		/// <summary>
		/// The public name ecq_questionNo differs in case from its backing field _ecq_questionno,
		/// which is the spelling the exception message below uses.
		/// </summary>
		public string ecq_questionNo{
			get { return _ecq_questionno; }
			set { 
				  _ecq_questionno=value;
				  _isAssignment_ecq_questionno=true;
				  _DBNull_ecq_questionno=false;
			}
		}

		public bool DBNull_ecq_questionNo {
			get { return _DBNull_ecq_questionno; }
			set {
				  if (value==true) 
				  {
					_DBNull_ecq_questionno=value;	_isAssignment_ecq_questionno=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_questionno 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_questionno!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_questionNo {
			get { return _isAssignment_ecq_questionno; }
			set { _isAssignment_ecq_questionno = value; }
		}
		public int ecq_type{
			get { return _ecq_type; }
			set { 
				  _ecq_type=value;
				  _isAssignment_ecq_type=true;
				  _DBNull_ecq_type=false;
			}
		}

		public bool DBNull_ecq_type {
			get { return _DBNull_ecq_type; }
			set {
				  if (value==true) 
				  {
					_DBNull_ecq_type=value;	_isAssignment_ecq_type=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_type 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_type!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_type {
			get { return _isAssignment_ecq_type; }
			set { _isAssignment_ecq_type = value; }
		}
		/// <summary>
		/// Assigning null to a string property still counts as an assignment and clears the null
		/// flag, so a null string with DBNull_ecq_question false is a reachable state distinct from
		/// the null mark.
		/// </summary>
		public string ecq_question{
			get { return _ecq_question; }
			set { 
				  _ecq_question=value;
				  _isAssignment_ecq_question=true;
				  _DBNull_ecq_question=false;
			}
		}

		public bool DBNull_ecq_question {
			get { return _DBNull_ecq_question; }
			set {
				  if (value==true) 
				  {
					_DBNull_ecq_question=value;	_isAssignment_ecq_question=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_question 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_question!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_question {
			get { return _isAssignment_ecq_question; }
			set { _isAssignment_ecq_question = value; }
		}
		public string ecq_tip{
			get { return _ecq_tip; }
			set { 
				  _ecq_tip=value;
				  _isAssignment_ecq_tip=true;
				  _DBNull_ecq_tip=false;
			}
		}

		public bool DBNull_ecq_tip {
			get { return _DBNull_ecq_tip; }
			set {
				  if (value==true) 
				  {
					_DBNull_ecq_tip=value;	_isAssignment_ecq_tip=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_tip 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_tip!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_tip {
			get { return _isAssignment_ecq_tip; }
			set { _isAssignment_ecq_tip = value; }
		}
		public string ecq_note{
			get { return _ecq_note; }
			set { 
				  _ecq_note=value;
				  _isAssignment_ecq_note=true;
				  _DBNull_ecq_note=false;
			}
		}

		public bool DBNull_ecq_note {
			get { return _DBNull_ecq_note; }
			set {
				  if (value==true) 
				  {
					_DBNull_ecq_note=value;	_isAssignment_ecq_note=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_note 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_note!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_note {
			get { return _isAssignment_ecq_note; }
			set { _isAssignment_ecq_note = value; }
		}
		/// <summary>
		/// Trace: ecq_sort=5 gives assigned true, null false; DBNull_ecq_sort=true then gives both
		/// true with value 5; ecq_sort=7 returns to assigned true, null false.
		/// </summary>
		public int ecq_sort{
			get { return _ecq_sort; }
			set { 
				  _ecq_sort=value;
				  _isAssignment_ecq_sort=true;
				  _DBNull_ecq_sort=false;
			}
		}

		public bool DBNull_ecq_sort {
			get { return _DBNull_ecq_sort; }
			set {
				  if (value==true) 
				  {
					_DBNull_ecq_sort=value;	_isAssignment_ecq_sort=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_sort 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_sort!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_sort {
			get { return _isAssignment_ecq_sort; }
			set { _isAssignment_ecq_sort = value; }
		}
		/// <summary>
		/// DateTime fields read DateTime.MinValue until assigned, so that value alone does not show
		/// whether a date was set.
		/// </summary>
		public DateTime ecq_cdate{
			get { return _ecq_cdate; }
			set { 
				  _ecq_cdate=value;
				  _isAssignment_ecq_cdate=true;
				  _DBNull_ecq_cdate=false;
			}
		}

		public bool DBNull_ecq_cdate {
			get { return _DBNull_ecq_cdate; }
			set {
				  if (value==true) 
				  {
					_DBNull_ecq_cdate=value;	_isAssignment_ecq_cdate=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_cdate!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_cdate {
			get { return _isAssignment_ecq_cdate; }
			set { _isAssignment_ecq_cdate = value; }
		}
		public DateTime ecq_udate{
			get { return _ecq_udate; }
			set { 
				  _ecq_udate=value;
				  _isAssignment_ecq_udate=true;
				  _DBNull_ecq_udate=false;
			}
		}

		public bool DBNull_ecq_udate {
			get { return _DBNull_ecq_udate; }
			set {
				  if (value==true) 
				  {
					// As in every DBNull setter, both flags become true and _ecq_udate keeps its
					// previous contents.
					_DBNull_ecq_udate=value;	_isAssignment_ecq_udate=value;
				  }
				  else
				   throw new Exception("_DBNull_ecq_udate 不允许设置 false,如需取消NULL赋值 您可以赋值ecq_udate!");
			
			}
		}
		///<summary>
		///是否表达执行了赋值操作
		///</summary>
		public bool IsAssignment_ecq_udate {
			get { return _isAssignment_ecq_udate; }
			// Each IsAssignment setter works alone, so resetting all fields' flags means writing
			// each of the twelve IsAssignment properties.
			set { _isAssignment_ecq_udate = value; }
		}
		#endregion
		
	}
}
