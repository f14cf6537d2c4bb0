/*
 * Edit form for one company record. On first load it stores the id query value in ViewState, loads
 * the record and fills the name, address and note boxes, showing database nulls as empty text.
 * Submit calls Save, which checks lengths and builds a model from the ViewState key, the cleaned
 * text and the current time as update date. It then calls Update. Result 1 reloads the parent
 * window, 2 shows an error, and 3 means Save has already shown its own message.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Jayrock.Json;
using EB_BLL;
using EB_DAL;
using EldaTor;
using TorleNo;
using EvmeTix;

/// <summary>
///edit 的摘要说明
/// </summary>
public partial class admin_Company_Company_Edit : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
		if (!IsPostBack)
		{
			if (Request["id"] != null)
			{
				// The key is saved in ViewState because Save runs on a postback and reads the id
				// from there.
				this.ViewState["key"] = Request["id"].ToString();
				//绑定信息
				SOLLAZO_Company_BLL bll = new SOLLAZO_Company_BLL();
				// A malformed id makes the Guid constructor throw before any box is filled.
				SOLLAZO_Company_Model model = bll.GetModel(new Guid(this.ViewState["key"].ToString()));
				this.txtcy_name.Text = model.DBNull_cy_name ? string.Empty : model.cy_name;
				this.txtcy_address.Text = model.DBNull_cy_address ? string.Empty : model.cy_address;
				this.txtcy_note.Text = model.DBNull_cy_note ? string.Empty : model.cy_note;
			}
			else
			{
				// Without an id the page writes only this text and stops.
				Response.Write("无效参数！");
				Response.End();
			}
		}
	}

	/// <summary>
	/// 保存信息
	/// </summary>
	protected void btnSubmit_Click(object sender, EventArgs e)
	{
		int rowState = Save();
		if (rowState == 1)
		{
			MessageBox.WriterScript(this, "window.parent.reload();");
		}
		else if (rowState == 2)
			MessageBox.Show(this, "错误！保存失败");
	}

	private int Save()
	{
		#region  长度校准和js校准
		// Limits are checked on the raw text before PageValidate.InputText runs. Returning 3 makes
		// btnSubmit_Click show nothing more, since the message is already shown.
		if (this.txtcy_name.Text.Length > 255)
		{
			MessageBox.Show(this.Page, "单位名称最多只能填写255个字符！当前" + this.txtcy_name.Text.Length + "字符");
			return 3;
		}
		if (this.txtcy_address.Text.Length > 50)
		{
			MessageBox.Show(this.Page, "单位地址最多只能填写50个字符！当前" + this.txtcy_address.Text.Length + "字符");
			return 3;
		}
		if (this.txtcy_note.Text.Length > 50)
		{
			MessageBox.Show(this.Page, "单位备注最多只能填写50个字符！当前" + this.txtcy_note.Text.Length + "字符");
			return 3;
		}

		#endregion

		string txtcy_name = PageValidate.InputText(this.txtcy_name.Text, 255);
		string txtcy_address = PageValidate.InputText(this.txtcy_address.Text, 50);
		string txtcy_note = PageValidate.InputText(this.txtcy_note.Text, 50);
		DateTime txtcy_udate = DateTime.Now;


		SOLLAZO_Company_Model model = new SOLLAZO_Company_Model();
		SOLLAZO_Company_BLL bll = new SOLLAZO_Company_BLL();

		// The model holds only the key, the three texts and cy_udate; cy_index and cy_cdate are
		// left unset here.
		model.cy_id = new Guid(this.ViewState["key"].ToString());
		model.cy_name = txtcy_name;
		model.cy_address = txtcy_address;
		model.cy_note = txtcy_note;
		model.cy_udate = txtcy_udate;

		if (bll.Update(model))
			return 1;
		else
			return 2;
	}
}
