<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Module_FixedAssets_FixedEdit" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <table>
        <tr>
            <td>
                资产名称：</td>
            <td>
                <asp:TextBox ID="txtFixedAssetsName" runat="server" CssClass="textbox" MaxLength="80"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="必填" ControlToValidate="txtFixedAssetsName"></asp:RequiredFieldValidator></td>
            <td>
                型号：</td>
            <td>
                <asp:TextBox ID="txtGuiGeXingHao" runat="server" CssClass="textbox" MaxLength="80"></asp:TextBox></td>
        </tr>
        <tr>
            <td>
                使用部门：</td>
            <td>
                <asp:DropDownList ID="ddlBuMeng" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlBuMeng" ErrorMessage="必填，请在部门管理中添加"></asp:RequiredFieldValidator></td>
            <td>
                使用人：</td>
            <td>
                <asp:DropDownList ID="ddlShiYongRen" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddlShiYongRen" ErrorMessage="必填，请在人事资料管理中添加"></asp:RequiredFieldValidator></td>
        </tr>
        <tr>
            <td>
                资产类别：</td>
            <td>
                <asp:DropDownList ID="ddlZiChangLeiBei" runat="server"></asp:DropDownList></td>
            <td>
                资产状况：</td>
            <td>
                <asp:DropDownList ID="ddlZiChangZhuanKuang" runat="server"></asp:DropDownList></td>
        </tr>
        <tr>
            <td>
                购建日期：</td>
            <td>
                <asp:TextBox ID="txtGouJianRiQi" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>
                数量：</td>
            <td>
                <asp:TextBox ID="txtShuLiang" runat="server" CssClass="textbox"></asp:TextBox></td>
        </tr>
        <tr>
            <td>
                原值：</td>
            <td>
                <asp:TextBox ID="txtYuanZhi" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>
                净值:</td>
            <td><asp:TextBox ID="txtJingZhi" runat="server" CssClass="textbox"></asp:TextBox></td>
        </tr>
        <tr>
            <td>
                使用年限：</td>
            <td>
                <asp:TextBox ID="txtShiYongNianXian" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>
                存放位置:</td>
            <td><asp:TextBox ID="txtCunFanWeiZhi" runat="server" CssClass="textbox"></asp:TextBox></td>
        </tr>
        <tr>
            <td>
                财务编号：</td>
            <td>
                <asp:TextBox ID="txtChaiWuBianHao" runat="server" CssClass="textbox"></asp:TextBox></td>
            <td>
                资产编号:</td>
            <td><asp:TextBox ID="txtFixedAssetsNo" runat="server" CssClass="textbox" ReadOnly="true"></asp:TextBox></td>
        </tr>
        <tr>
            <td>
                说明：</td>
            <td colspan="3">
                <asp:TextBox ID="txtBFA_ShuoMing" runat="server" CssClass="textbox" TextMode="MultiLine" Height="50px" Width="400px"></asp:TextBox></td>
        </tr>
        <tr>
            <td>
                创建：</td>
            <td>
                <asp:Literal ID="litcreate" runat="server"></asp:Literal></td>
            <td>
                修改：</td>
            <td>
                <asp:Literal ID="litupdate" runat="server"></asp:Literal></td>
        </tr>
        <tr>
            <td colspan="4">
                <asp:Button ID="btnAdd" runat="server" Text="保存" CssClass="button" OnClick="btnAdd_Click" />
                <asp:Button ID="btnDelete" runat="server" Text="删除" CssClass="button" OnClick="btnDelete_Click" />
                <asp:Button ID="btnReturn" runat="server" Text="返回列表" CssClass="button" CausesValidation="false" OnClick="btnReturn_Click" /></td>
        </tr>
    </table>
</asp:Content>
