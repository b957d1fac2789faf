/*
 * Plain data holders; pd_title becomes the main window title and Plan defaults to Demo.
 */
namespace RaldaZo;

public class ProductDetails
{
    public string pd_title = "RaldaZo", pd_buyurl, pd_support_url, pd_helpurl, pd_about_url;
}

public class LicenseInfo { public string Plan = "Demo"; }

public class sourceFileList { public string FilePath; }
