#pragma warning disable 1591

/// <summary>
///MaterialByShopDetail 的類別。
///</summary>
/// <remarks>
///因為這是一項部份類別，所以您可以在另一個原始程式碼檔案 (位置為 'materialbyshopdetail.aspx.cs') 中完成此類別的其餘定義。
///</remarks>
public partial class MaterialByShopDetail {
    
    /// <summary>
    ///Label1 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label Label1;
    
    /// <summary>
    ///Label2 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label Label2;
    
    /// <summary>
    ///Label3 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label Label3;
    
    /// <summary>
    ///Label4 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label Label4;
    
    /// <summary>
    ///txtName 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.TextBox txtName;
    
    /// <summary>
    ///Label5 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label Label5;
    
    /// <summary>
    ///DdlDescDocumentType 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.DropDownList DdlDescDocumentType;
    
    /// <summary>
    ///UpdatePanel1 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    
    /// <summary>
    ///Label6 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label Label6;
    
    /// <summary>
    ///txtNote 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.TextBox txtNote;
    
    /// <summary>
    ///BntAdd 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Button BntAdd;
    
    /// <summary>
    ///bntUpdate 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Button bntUpdate;
    
    /// <summary>
    ///Label7 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Label Label7;
    
    /// <summary>
    ///bntAddProduct 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Button bntAddProduct;
    
    /// <summary>
    ///bntDeleteProduct 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.Button bntDeleteProduct;
    
    /// <summary>
    ///LinkBranchSelect 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.LinkButton LinkBranchSelect;
    
    /// <summary>
    ///LinkBranchClear 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.LinkButton LinkBranchClear;
    
    /// <summary>
    ///UpdatePanel3 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.UpdatePanel UpdatePanel3;
    
    /// <summary>
    ///GvMaterial 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.WebControls.GridView GvMaterial;
    
    /// <summary>
    ///UpdatePanel2 控制項。
    ///</summary>
    /// <remarks>
    ///自動產生欄位。
    ///若要進行修改，請將欄位宣告從設計工具檔案移到程式碼後置檔案。
    ///</remarks>
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    
    /// <summary>
    ///Profile 屬性。
    ///</summary>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        // Casts the request's profile to the default profile type; this only holds while no custom
        // profile class is configured for the site.
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    ///ApplicationInstance 屬性。
    ///</summary>
    protected new global::ASP.GlobalParam ApplicationInstance {
        // Casts the running application object to the site's global application class, so members
        // it declares can be reached from this page without a cast at each use.
        get {
            return ((global::ASP.GlobalParam)(this.Context.ApplicationInstance));
        }
    }
}
#pragma warning restore 1591
