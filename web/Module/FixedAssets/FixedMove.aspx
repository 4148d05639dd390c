<%@ Page Title="Untitled Page" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="FixedMove.aspx.cs"
    Inherits="Module_FixedAssets_FixedMove" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <script src="../js/My97DatePicker/WdatePicker.js" type="text/javascript"></script>
    <div class="con_t">
        位置： 资产设备-->资产变更-->变更处理</div>
    <div class="con_radis">
        <table width="96%" border="0" align="center" cellpadding="0" cellspacing="0">
            <tbody>
                <tr>
                    <td height="4" bgcolor="#CAD9ED">
                    </td>
                </tr>
                <tr>
                    <td height="3" background="images/line.gif">
                    </td>
                </tr>
                <tr>
                    <td height="4">
                    </td>
                </tr>
            </tbody>
        </table>
    </div>
    <div class="con_con">
        <table width="96%" border="0" align="center" cellpadding="0" cellspacing="0">
            <tbody>
                <tr>
                    <td>
                        <table width="100%" cellspacing="0" cellpadding="0" border="0" class="table_add">
                            <tbody>
                                <tr>
                                    <td width="15%">
                                        资产编号：
                                    </td>
                                    <td colspan="3">
                                        <asp:TextBox ID="txtFixedAssetsNo" CssClass="textbox" runat="server" ReadOnly="true"
                                            BackColor="LightBlue"></asp:TextBox>
                                    </td>
                                </tr>
                                <tr>
                                    <td width="15%">
                                        资产名称：
                                    </td>
                                    <td width="35%">
                                        <asp:TextBox ID="txtFixedAssetsName" CssClass="textbox" runat="server" MaxLength="80"
                                            ReadOnly="true"></asp:TextBox>
                                    </td>
                                    <td width="15%">
                                        规格型号：
                                    </td>
                                    <td>
                                        <asp:TextBox ID="txtGuiGeXingHao" CssClass="textbox" runat="server" MaxLength="80"
                                            ReadOnly="true"></asp:TextBox>
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        使用部门：
                                    </td>
                                    <td>
                                        <asp:TextBox ID="txtShiYongBuMeng" CssClass="textbox" runat="server" ReadOnly="true"></asp:TextBox>
                                    </td>
                                    <td>
                                        使用人：</td>
                                    <td>
                                        <asp:TextBox ID="txtShiYongRen" CssClass="textbox" runat="server" ReadOnly="true"></asp:TextBox>
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        数量：</td>
                                    <td>
                                        <asp:TextBox ID="txtShuLiang" CssClass="textbox" Text="1" runat="server" ReadOnly="true"></asp:TextBox>
                                    </td>
                                    <td>
                                        存放位置:</td>
                                    <td>
                                        <asp:TextBox ID="txtCunFanWeiZhi" CssClass="textbox" runat="server" ReadOnly="true"></asp:TextBox>
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        新部门：</td>
                                    <td>
                                        <asp:DropDownList ID="ddlBuMeng" runat="server" >
                                        </asp:DropDownList>
                                        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ErrorMessage="必填，请在部门管理中添加"
                                            ControlToValidate="ddlBuMeng"></asp:RequiredFieldValidator>
                                    </td>
                                    <td>
                                        使用人：</td>
                                    <td>
                                        <asp:DropDownList ID="ddlShiYongRen" runat="server">
                                        </asp:DropDownList>
                                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ErrorMessage="必填，请在人事资料管理中添加"
                                            ControlToValidate="ddlShiYongRen"></asp:RequiredFieldValidator>
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        新存放位置：
                                    </td>
                                    <td>
                                        <asp:TextBox ID="txtXinCunFanWeiZhi" CssClass="textbox" runat="server" Text=""></asp:TextBox>
                                    </td>
                                    <td>
                                        变更时间：</td>
                                    <td>
                                          <asp:TextBox ID="txtBianGengTime" CssClass="textbox" runat="server" 
                                             onFocus="WdatePicker({dateFmt:'yyyy-MM-dd'})" ></asp:TextBox>
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        变更原因：
                                    </td>
                                    <td>
                                        <asp:TextBox ID="txtBianGengWhy" CssClass="textbox" runat="server" Width="240px"></asp:TextBox><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填"
                                            ControlToValidate="txtBianGengWhy"></asp:RequiredFieldValidator>
                                    </td>
                                    <td>
                                    </td>
                                    <td>
                                        <asp:Button ID="btnAdd" runat="server" onclick="btnAdd_Click" CssClass="button" Text="确认变更" />
                                        <asp:Button ID="btnReturn" runat="server" Text="返回列表" CssClass="button" CausesValidation="false"
                                            OnClick="btnReturn_Click" />
                                    </td>
                                </tr>
                            </tbody>
                        </table>
                    </td>
                </tr>
                <tr>
                    <td width="100%" valign="top">
                        <asp:Repeater ID="Repeater1" runat="server">
                            <HeaderTemplate>
                                <table width="100%" cellspacing="0" cellpadding="0" border="0" class="table_con">
                                    <tbody>
                                        <tr class="top_tr">
                                            <th style="width: 13%">
                                                变更时间
                                            </th>
                                            <th style="width: 12%">
                                                原使用部门
                                            </th>
                                            <th style="width: 12%">
                                                原使用人
                                            </th>
                                            <th style="width: 12%">
                                                原存放位置
                                            </th>
                                            <th style="width: 12%">
                                                新使用部门
                                            </th>
                                            <th style="width: 12%">
                                                新使用人
                                            </th>
                                            <th style="width: 12%">
                                                新存放位置
                                            </th>
                                            <th style="width: 12%">
                                                变更原因
                                            </th>
                                        </tr>
                            </HeaderTemplate>
                            <ItemTemplate>
                                        <tr style="font-weight: normal; font-style: normal; background-color: white; text-decoration: none">
                                            <td>
                                                <%# Convert.ToDateTime(Eval("BFAH_TimeZhuanYi")).ToShortDateString() %>
                                            </td>
                                            <td>
                                                <%# Server.HtmlEncode(Convert.ToString(Eval("BFAH_ShiYongPuMeng")))%>
                                            </td>
                                            <td>
                                                <%# Server.HtmlEncode(Convert.ToString(Eval("BFAH_ShiYongRen")))%>
                                            </td>
                                            <td>
                                                <%# Server.HtmlEncode(Convert.ToString(Eval("BFAH_CunFanWeiZhi")))%>
                                            </td>
                                            <td>
                                                <%# Server.HtmlEncode(Convert.ToString(Eval("BFAH_XinShiYongPuMeng")))%>
                                            </td>
                                            <td>
                                                <%# Server.HtmlEncode(Convert.ToString(Eval("BFAH_XinShiYongRen")))%>
                                            </td>
                                            <td>
                                                <%# Server.HtmlEncode(Convert.ToString(Eval("BFAH_XinWeiZhi")))%>
                                            </td>
                                            <td>
                                                <%# Server.HtmlEncode(Convert.ToString(Eval("BFAH_WhyZhuanYi")))%>
                                            </td>
                                        </tr>
                            </ItemTemplate>
                            <FooterTemplate>
                                            </tbody> </table>
                                        </FooterTemplate>
                        </asp:Repeater>
                    </td>
                </tr>
            </tbody>
        </table>
    </div>
</asp:Content>
