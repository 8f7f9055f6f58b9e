namespace Com.Salesforce.Marketingcloud {
	// Error obtaining comments from 'Com.Salesforce.Marketingcloud.UrlHandler'
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/UrlHandler", "", "Com.Salesforce.Marketingcloud.IUrlHandlerInvoker")]
	public partial interface IUrlHandler : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud']/interface[@name='UrlHandler']/field[@name='ACTION']"
		[global::Android.Runtime.Register ("ACTION")]
		public const string Action = "action";

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud']/interface[@name='UrlHandler']/method[@name='handleUrl' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("handleUrl", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Landroid/app/PendingIntent;", "GetHandleUrl_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.IUrlHandlerInvoker, JALVIRIO.SF.MobilePush.NuGet.Android")]
		global::Android.App.PendingIntent? HandleUrl (global::Android.Content.Context p0, string? p1, [global::Android.Runtime.StringDefAttribute (Fields = new string [] { "Action" }, Type = "Com.Salesforce.Marketingcloud.IUrlHandler")] string? p2);

	}
}
