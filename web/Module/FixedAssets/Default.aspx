<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Module_FixedAssets_Default" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<script language="javascript" src="/My97DatePicker/WdatePicker.js" type="text/javascript"></script>
<asp:ScriptManager ID="ScriptManager1" runat="server">
</asp:ScriptManager>
                            <table>
                                <tr>
                                     <td style="height: 27px">
                                                    <asp:DropDownList ID="ddlBuMeng" runat="server">
                                                    </asp:DropDownList></td>
                                     <td style="height: 27px">
                                         使用人：</td>
                                                <td style="height: 27px">
                                                    <asp:DropDownList ID="ddlShiYongRen" runat="server">
                                                    </asp:DropDownList></td>
                                                <td>
                                                    <asp:DropDownList ID="ddlZiChangLeiBei" runat="server">
                                                    </asp:DropDownList></td>
                                                <td>
                                                    <asp:DropDownList ID="ddlZiChangZhuanKuang" runat="server">
                                                    </asp:DropDownList></td>
                                </tr>
                                <tr>
                                                <td>
                                                    <asp:TextBox ID="txtStartTime" runat="server" CssClass="textbox" onFocus="WdatePicker({maxDate:'#F{$dp.$D(\'ctl00_ContentPlaceHolder1_txtEndTime\')||\'2020-10-01\'}'})"></asp:TextBox></td>
                                                <td>
                                                    <asp:TextBox ID="txtEndTime" runat="server" CssClass="textbox" onFocus="WdatePicker({minDate:'#F{$dp.$D(\'ctl00_ContentPlaceHolder1_txtStartTime\')||\'2020-10-01\'}'})"></asp:TextBox></td>
                                                <td>
                                                    <asp:TextBox ID="txtZiChangName" runat="server"></asp:TextBox></td>
                                                <td>
                                                    <asp:TextBox ID="txtGuiGe" runat="server"></asp:TextBox></td>
                                                <td>
                                                    <asp:TextBox ID="txtZiChangNo" runat="server"></asp:TextBox></td> 
                                                  <td>财务编号：</td>
                                                     <td><asp:TextBox ID="txtCaiWuNo" runat="server"></asp:TextBox></td>
                                                <td>
                                                     <asp:Button ID="btnSelect" runat="server" Text="筛 选" CssClass="button" OnClick="btnSelect_Click" /></td>  
                                                 <td><asp:Button ID="btnDaoChu" runat="server" Text="导 出" CssClass="button" OnClick="btnDaoChu_Click" /></td> 
                                                   <td>
                                                       <asp:Button ID="btnAdd" runat="server" CssClass="button" Text="资产登记" OnClick="btnAdd_Click" /></td>
                                </tr>
                            </table>
                                    <asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound">
                                        <HeaderTemplate>
                                            <table>
                                        </HeaderTemplate>
                                        <ItemTemplate>
                                            <tr style="font-weight: normal; font-style: normal; background-color: white; text-decoration: none">
                                               <td>
                    <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BFA_FixedAssetsNo"))) %>
                </td>
                <td>
                    <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BFA_FixedAssetsName"))) %>
                </td>
                <td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BFA_GuiGeXingHao"))) %></td>
                 <td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BFA_ChaiWuBianHao"))) %></td>
                  <td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BFA_ShuLiang"))) %></td>
                    <td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BFA_YuanZhi"))) %></td>
                    <td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BFA_JingZhi"))) %></td>
               <td>
                   <%# Convert.ToDateTime(Eval("BFA_Created")).ToShortDateString() %>
                </td>
               <td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BFA_ShiYongPuMeng"))) %></td>
                   <td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BFA_ShiYongRen"))) %></td>
                   <td>
                   <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("BFA_ShiYongQingKuang"))) %>
                </td>
                <td>
                   <a href='FixedEdit.aspx?BFA_FixedAssetsID=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("BFA_FixedAssetsID"))) %>' title="详细">明细</a>&nbsp;
                        <a href='FixedMove.aspx?BFA_FixedAssetsID=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("BFA_FixedAssetsID"))) %>' title="详细">资产变更</a>
                </td>
                                            </tr>
                                        </ItemTemplate>
                                        <FooterTemplate>
                                          <tr  style="font-weight: normal; font-style: normal; background-color:Yellow; text-decoration: none">
                                          <td>合计:</td>
                                          <td> <%= totalbishu %></td>
                                          <td></td>
                                          <td></td>
                                          <td><%= totalshuliang %></td>
                                          <td><%= totalyuan %></td>
                                          <td><%= totaljing %></td>
                                          </tr>
                                            </table>
                                        </FooterTemplate>
                                    </asp:Repeater>
</asp:Content>
