/*
 * Footer user control whose Page_Load is empty, so it adds no server-side behavior.
 */
using System;
using EvmeTix;
using EB_BLL;
using EB_DAL;
using EldaTor;
using TorleNo;

/// <summary>
///MyFooter 的摘要说明
/// </summary>
public partial class user_MyFooter : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
