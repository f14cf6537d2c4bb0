/*
 * Shows one user's details on the first load of the page. It reads the id query value and keeps it
 * in ViewState, loads the matching user record, and fills the label and text fields from it. When
 * the id is missing or no record matches, it writes a message and ends the response instead.
 */
using EB_BLL;
using EldaTor;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class sysadmin_UserDetails : System.Web.UI.Page
{
    /// <summary>
    /// Holds the loaded user's id as text and stays empty until a record loads.
    /// </summary>
    public string UserID = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (!IsPostBack)
        {

            if (Request["id"] != null)
            {

                SOLLAZO_Teacher_BLL teaB = new SOLLAZO_Teacher_BLL();
                // ViewState keeps the key across postbacks, and it must be in GUID form for the
                // lookup below.
                this.ViewState["key"] = Request["id"].ToString();
                SOLLAZO_User_BLL bll = new SOLLAZO_User_BLL();
                SOLLAZO_User_Model model = bll.GetModel(new Guid(this.ViewState["key"].ToString()));
                if (model == null)
                {
                    // Response.End stops the page here, so the fields below are never read from a
                    // null model.
                    Response.Write("信息已不存在！"); Response.End();
                }
                chku_islogin.Text = model.u_islogin == true ? "允许登录" : "禁止登陆";



                UserID = model.u_id.ToString();
                labUser.Text = model.u_user;
                // Where a DBNull_ flag is set the column was null, so the field shows empty text.
                txtu_name.Text = model.DBNull_u_name ? string.Empty : model.u_name;
                txtu_phone.Text = model.DBNull_u_phone ? string.Empty : model.u_phone;
                chku_sex.Text = model.DBNull_u_sex ? string.Empty : model.u_sex;
                txtu_note.Text = model.DBNull_u_note ? string.Empty : model.u_note;




            }
            else
            {
                Response.Write("无效参数！"); Response.End();
            }
        }
    }


}
