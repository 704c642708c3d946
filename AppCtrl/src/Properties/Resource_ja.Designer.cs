namespace AppCtrl.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder というクラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource_ja {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource_ja() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AppCtrl.Properties.Resource_ja", typeof(Resource_ja).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string str_envResult_0 {
            get {
                return ResourceManager.GetString("str_envResult_0", resourceCulture);
            }
        }
        
        internal static string str_envResult_1 {
            get {
                return ResourceManager.GetString("str_envResult_1", resourceCulture);
            }
        }
        
        internal static string str_envResult_2 {
            get {
                return ResourceManager.GetString("str_envResult_2", resourceCulture);
            }
        }
        
        internal static string str_envResult_3 {
            get {
                return ResourceManager.GetString("str_envResult_3", resourceCulture);
            }
        }
        
        internal static string str_envResult_4 {
            get {
                return ResourceManager.GetString("str_envResult_4", resourceCulture);
            }
        }
        
        internal static string str_envResult_5 {
            get {
                return ResourceManager.GetString("str_envResult_5", resourceCulture);
            }
        }
        
        internal static string str_error_1 {
            get {
                return ResourceManager.GetString("str_error_1", resourceCulture);
            }
        }
        
        internal static string str_error_10 {
            get {
                return ResourceManager.GetString("str_error_10", resourceCulture);
            }
        }
        
        internal static string str_error_11 {
            get {
                return ResourceManager.GetString("str_error_11", resourceCulture);
            }
        }
        
        internal static string str_error_11_1 {
            get {
                return ResourceManager.GetString("str_error_11_1", resourceCulture);
            }
        }
        
        internal static string str_error_12 {
            get {
                return ResourceManager.GetString("str_error_12", resourceCulture);
            }
        }
        
        internal static string str_error_13 {
            get {
                return ResourceManager.GetString("str_error_13", resourceCulture);
            }
        }
        
        internal static string str_error_14 {
            get {
                return ResourceManager.GetString("str_error_14", resourceCulture);
            }
        }
        
        internal static string str_error_15 {
            get {
                return ResourceManager.GetString("str_error_15", resourceCulture);
            }
        }
        
        internal static string str_error_2_1 {
            get {
                return ResourceManager.GetString("str_error_2_1", resourceCulture);
            }
        }
        
        internal static string str_error_2_2 {
            get {
                return ResourceManager.GetString("str_error_2_2", resourceCulture);
            }
        }
        
        internal static string str_error_2_3 {
            get {
                return ResourceManager.GetString("str_error_2_3", resourceCulture);
            }
        }
        
        internal static string str_error_3 {
            get {
                return ResourceManager.GetString("str_error_3", resourceCulture);
            }
        }
        
        internal static string str_error_4 {
            get {
                return ResourceManager.GetString("str_error_4", resourceCulture);
            }
        }
        
        internal static string str_error_5 {
            get {
                return ResourceManager.GetString("str_error_5", resourceCulture);
            }
        }
        
        internal static string str_error_6 {
            get {
                return ResourceManager.GetString("str_error_6", resourceCulture);
            }
        }
        
        internal static string str_error_7 {
            get {
                return ResourceManager.GetString("str_error_7", resourceCulture);
            }
        }
        
        internal static string str_error_8 {
            get {
                return ResourceManager.GetString("str_error_8", resourceCulture);
            }
        }
        
        internal static string str_error_9 {
            get {
                return ResourceManager.GetString("str_error_9", resourceCulture);
            }
        }
        
        internal static string str_focus1 {
            get {
                return ResourceManager.GetString("str_focus1", resourceCulture);
            }
        }
        
        internal static string str_focus2 {
            get {
                return ResourceManager.GetString("str_focus2", resourceCulture);
            }
        }
        
        internal static string str_focus3 {
            get {
                return ResourceManager.GetString("str_focus3", resourceCulture);
            }
        }
        
        internal static string str_focus4 {
            get {
                return ResourceManager.GetString("str_focus4", resourceCulture);
            }
        }
        
        internal static string str_help_btn1 {
            get {
                return ResourceManager.GetString("str_help_btn1", resourceCulture);
            }
        }
        
        internal static string str_help_btn10 {
            get {
                return ResourceManager.GetString("str_help_btn10", resourceCulture);
            }
        }
        
        internal static string str_help_btn11 {
            get {
                return ResourceManager.GetString("str_help_btn11", resourceCulture);
            }
        }
        
        internal static string str_help_btn12 {
            get {
                return ResourceManager.GetString("str_help_btn12", resourceCulture);
            }
        }
        
        internal static string str_help_btn13 {
            get {
                return ResourceManager.GetString("str_help_btn13", resourceCulture);
            }
        }
        
        internal static string str_help_btn14 {
            get {
                return ResourceManager.GetString("str_help_btn14", resourceCulture);
            }
        }
        
        internal static string str_help_btn15_1 {
            get {
                return ResourceManager.GetString("str_help_btn15_1", resourceCulture);
            }
        }
        
        internal static string str_help_btn15_2 {
            get {
                return ResourceManager.GetString("str_help_btn15_2", resourceCulture);
            }
        }
        
        internal static string str_help_btn16 {
            get {
                return ResourceManager.GetString("str_help_btn16", resourceCulture);
            }
        }
        
        internal static string str_help_btn17 {
            get {
                return ResourceManager.GetString("str_help_btn17", resourceCulture);
            }
        }
        
        internal static string str_help_btn18 {
            get {
                return ResourceManager.GetString("str_help_btn18", resourceCulture);
            }
        }
        
        internal static string str_help_btn19 {
            get {
                return ResourceManager.GetString("str_help_btn19", resourceCulture);
            }
        }
        
        internal static string str_help_btn2 {
            get {
                return ResourceManager.GetString("str_help_btn2", resourceCulture);
            }
        }
        
        internal static string str_help_btn20 {
            get {
                return ResourceManager.GetString("str_help_btn20", resourceCulture);
            }
        }
        
        internal static string str_help_btn21 {
            get {
                return ResourceManager.GetString("str_help_btn21", resourceCulture);
            }
        }
        
        internal static string str_help_btn22 {
            get {
                return ResourceManager.GetString("str_help_btn22", resourceCulture);
            }
        }
        
        internal static string str_help_btn23 {
            get {
                return ResourceManager.GetString("str_help_btn23", resourceCulture);
            }
        }
        
        internal static string str_help_btn24 {
            get {
                return ResourceManager.GetString("str_help_btn24", resourceCulture);
            }
        }
        
        internal static string str_help_btn25 {
            get {
                return ResourceManager.GetString("str_help_btn25", resourceCulture);
            }
        }
        
        internal static string str_help_btn26 {
            get {
                return ResourceManager.GetString("str_help_btn26", resourceCulture);
            }
        }
        
        internal static string str_help_btn27 {
            get {
                return ResourceManager.GetString("str_help_btn27", resourceCulture);
            }
        }
        
        internal static string str_help_btn28 {
            get {
                return ResourceManager.GetString("str_help_btn28", resourceCulture);
            }
        }
        
        internal static string str_help_btn3 {
            get {
                return ResourceManager.GetString("str_help_btn3", resourceCulture);
            }
        }
        
        internal static string str_help_btn4 {
            get {
                return ResourceManager.GetString("str_help_btn4", resourceCulture);
            }
        }
        
        internal static string str_help_btn5 {
            get {
                return ResourceManager.GetString("str_help_btn5", resourceCulture);
            }
        }
        
        internal static string str_help_btn6 {
            get {
                return ResourceManager.GetString("str_help_btn6", resourceCulture);
            }
        }
        
        internal static string str_help_btn7 {
            get {
                return ResourceManager.GetString("str_help_btn7", resourceCulture);
            }
        }
        
        internal static string str_help_btn8_1 {
            get {
                return ResourceManager.GetString("str_help_btn8_1", resourceCulture);
            }
        }
        
        internal static string str_help_btn8_2 {
            get {
                return ResourceManager.GetString("str_help_btn8_2", resourceCulture);
            }
        }
        
        internal static string str_help_btn9 {
            get {
                return ResourceManager.GetString("str_help_btn9", resourceCulture);
            }
        }
        
        internal static string str_help_icon1 {
            get {
                return ResourceManager.GetString("str_help_icon1", resourceCulture);
            }
        }
        
        internal static string str_help_icon2 {
            get {
                return ResourceManager.GetString("str_help_icon2", resourceCulture);
            }
        }
        
        internal static string str_help_icon3 {
            get {
                return ResourceManager.GetString("str_help_icon3", resourceCulture);
            }
        }
        
        internal static string str_help_icon4 {
            get {
                return ResourceManager.GetString("str_help_icon4", resourceCulture);
            }
        }
        
        internal static string str_help_icon5 {
            get {
                return ResourceManager.GetString("str_help_icon5", resourceCulture);
            }
        }
        
        internal static string str_help_icon6 {
            get {
                return ResourceManager.GetString("str_help_icon6", resourceCulture);
            }
        }
        
        internal static string str_help_icon7 {
            get {
                return ResourceManager.GetString("str_help_icon7", resourceCulture);
            }
        }
        
        internal static string str_icon1 {
            get {
                return ResourceManager.GetString("str_icon1", resourceCulture);
            }
        }
        
        internal static string str_icon2 {
            get {
                return ResourceManager.GetString("str_icon2", resourceCulture);
            }
        }
        
        internal static string str_icon3 {
            get {
                return ResourceManager.GetString("str_icon3", resourceCulture);
            }
        }
        
        internal static string str_icon4 {
            get {
                return ResourceManager.GetString("str_icon4", resourceCulture);
            }
        }
        
        internal static string str_icon5 {
            get {
                return ResourceManager.GetString("str_icon5", resourceCulture);
            }
        }
        
        internal static string str_icon6 {
            get {
                return ResourceManager.GetString("str_icon6", resourceCulture);
            }
        }
        
        internal static string str_icon7 {
            get {
                return ResourceManager.GetString("str_icon7", resourceCulture);
            }
        }
        
        internal static string str_icon8 {
            get {
                return ResourceManager.GetString("str_icon8", resourceCulture);
            }
        }
        
        internal static string str_message1 {
            get {
                return ResourceManager.GetString("str_message1", resourceCulture);
            }
        }
        
        internal static string str_message2 {
            get {
                return ResourceManager.GetString("str_message2", resourceCulture);
            }
        }
        
        internal static string str_message3 {
            get {
                return ResourceManager.GetString("str_message3", resourceCulture);
            }
        }
        
        internal static string str_message4 {
            get {
                return ResourceManager.GetString("str_message4", resourceCulture);
            }
        }
        
        internal static string str_message5 {
            get {
                return ResourceManager.GetString("str_message5", resourceCulture);
            }
        }
        
        internal static string str_message6 {
            get {
                return ResourceManager.GetString("str_message6", resourceCulture);
            }
        }
        
        internal static string str_message7 {
            get {
                return ResourceManager.GetString("str_message7", resourceCulture);
            }
        }
        
        internal static string str_message8 {
            get {
                return ResourceManager.GetString("str_message8", resourceCulture);
            }
        }
        
        internal static string str_message9 {
            get {
                return ResourceManager.GetString("str_message9", resourceCulture);
            }
        }
        
        internal static string str_result_envResult {
            get {
                return ResourceManager.GetString("str_result_envResult", resourceCulture);
            }
        }
        
        internal static string str_title_createGamma {
            get {
                return ResourceManager.GetString("str_title_createGamma", resourceCulture);
            }
        }
        
        internal static string str_title_createProfile {
            get {
                return ResourceManager.GetString("str_title_createProfile", resourceCulture);
            }
        }
        
        internal static string str_title_doCalib {
            get {
                return ResourceManager.GetString("str_title_doCalib", resourceCulture);
            }
        }
        
        internal static string str_title_envResult {
            get {
                return ResourceManager.GetString("str_title_envResult", resourceCulture);
            }
        }
        
        internal static string str_title_envStep1 {
            get {
                return ResourceManager.GetString("str_title_envStep1", resourceCulture);
            }
        }
        
        internal static string str_title_envStep2 {
            get {
                return ResourceManager.GetString("str_title_envStep2", resourceCulture);
            }
        }
        
        internal static string str_title_envStep3 {
            get {
                return ResourceManager.GetString("str_title_envStep3", resourceCulture);
            }
        }
        
        internal static string str_title_IEport {
            get {
                return ResourceManager.GetString("str_title_IEport", resourceCulture);
            }
        }
        
        internal static string str_title_message1 {
            get {
                return ResourceManager.GetString("str_title_message1", resourceCulture);
            }
        }
        
        internal static string str_title_message2 {
            get {
                return ResourceManager.GetString("str_title_message2", resourceCulture);
            }
        }
        
        internal static string str_title_message3 {
            get {
                return ResourceManager.GetString("str_title_message3", resourceCulture);
            }
        }
        
        internal static string str_title_message4 {
            get {
                return ResourceManager.GetString("str_title_message4", resourceCulture);
            }
        }
        
        internal static string str_title_message5 {
            get {
                return ResourceManager.GetString("str_title_message5", resourceCulture);
            }
        }
        
        internal static string str_title_resultCalib {
            get {
                return ResourceManager.GetString("str_title_resultCalib", resourceCulture);
            }
        }
        
        internal static string str_title_selectItem {
            get {
                return ResourceManager.GetString("str_title_selectItem", resourceCulture);
            }
        }
        
        internal static string str_title_setItem {
            get {
                return ResourceManager.GetString("str_title_setItem", resourceCulture);
            }
        }
        
        internal static string str_title_setTarget {
            get {
                return ResourceManager.GetString("str_title_setTarget", resourceCulture);
            }
        }
        
        internal static string str_title_settingMenu {
            get {
                return ResourceManager.GetString("str_title_settingMenu", resourceCulture);
            }
        }
        
        internal static string str_title_topMenu {
            get {
                return ResourceManager.GetString("str_title_topMenu", resourceCulture);
            }
        }
        
        internal static string str_warning0 {
            get {
                return ResourceManager.GetString("str_warning0", resourceCulture);
            }
        }
        
        internal static string str_warning1 {
            get {
                return ResourceManager.GetString("str_warning1", resourceCulture);
            }
        }
        
        internal static string str_warning1_2 {
            get {
                return ResourceManager.GetString("str_warning1_2", resourceCulture);
            }
        }
        
        internal static string str_warning10 {
            get {
                return ResourceManager.GetString("str_warning10", resourceCulture);
            }
        }
        
        internal static string str_warning11 {
            get {
                return ResourceManager.GetString("str_warning11", resourceCulture);
            }
        }
        
        internal static string str_warning12 {
            get {
                return ResourceManager.GetString("str_warning12", resourceCulture);
            }
        }
        
        internal static string str_warning13 {
            get {
                return ResourceManager.GetString("str_warning13", resourceCulture);
            }
        }
        
        internal static string str_warning14 {
            get {
                return ResourceManager.GetString("str_warning14", resourceCulture);
            }
        }
        
        internal static string str_warning15 {
            get {
                return ResourceManager.GetString("str_warning15", resourceCulture);
            }
        }
        
        internal static string str_warning16 {
            get {
                return ResourceManager.GetString("str_warning16", resourceCulture);
            }
        }
        
        internal static string str_warning17 {
            get {
                return ResourceManager.GetString("str_warning17", resourceCulture);
            }
        }
        
        internal static string str_warning18 {
            get {
                return ResourceManager.GetString("str_warning18", resourceCulture);
            }
        }
        
        internal static string str_warning19 {
            get {
                return ResourceManager.GetString("str_warning19", resourceCulture);
            }
        }
        
        internal static string str_warning2 {
            get {
                return ResourceManager.GetString("str_warning2", resourceCulture);
            }
        }
        
        internal static string str_warning20 {
            get {
                return ResourceManager.GetString("str_warning20", resourceCulture);
            }
        }
        
        internal static string str_warning21 {
            get {
                return ResourceManager.GetString("str_warning21", resourceCulture);
            }
        }
        
        internal static string str_warning22 {
            get {
                return ResourceManager.GetString("str_warning22", resourceCulture);
            }
        }
        
        internal static string str_warning3 {
            get {
                return ResourceManager.GetString("str_warning3", resourceCulture);
            }
        }
        
        internal static string str_warning4 {
            get {
                return ResourceManager.GetString("str_warning4", resourceCulture);
            }
        }
        
        internal static string str_warning5 {
            get {
                return ResourceManager.GetString("str_warning5", resourceCulture);
            }
        }
        
        internal static string str_warning6 {
            get {
                return ResourceManager.GetString("str_warning6", resourceCulture);
            }
        }
        
        internal static string str_warning7 {
            get {
                return ResourceManager.GetString("str_warning7", resourceCulture);
            }
        }
        
        internal static string str_warning8 {
            get {
                return ResourceManager.GetString("str_warning8", resourceCulture);
            }
        }
        
        internal static string str_warning9 {
            get {
                return ResourceManager.GetString("str_warning9", resourceCulture);
            }
        }
        
        internal static string str_wizard_createGamma {
            get {
                return ResourceManager.GetString("str_wizard_createGamma", resourceCulture);
            }
        }
        
        internal static string str_wizard_createProfile {
            get {
                return ResourceManager.GetString("str_wizard_createProfile", resourceCulture);
            }
        }
        
        internal static string str_wizard_doCalib {
            get {
                return ResourceManager.GetString("str_wizard_doCalib", resourceCulture);
            }
        }
        
        internal static string str_wizard_envResult {
            get {
                return ResourceManager.GetString("str_wizard_envResult", resourceCulture);
            }
        }
        
        internal static string str_wizard_envStep1 {
            get {
                return ResourceManager.GetString("str_wizard_envStep1", resourceCulture);
            }
        }
        
        internal static string str_wizard_envStep2 {
            get {
                return ResourceManager.GetString("str_wizard_envStep2", resourceCulture);
            }
        }
        
        internal static string str_wizard_envStep3 {
            get {
                return ResourceManager.GetString("str_wizard_envStep3", resourceCulture);
            }
        }
        
        internal static string str_wizard_IEport {
            get {
                return ResourceManager.GetString("str_wizard_IEport", resourceCulture);
            }
        }
        
        internal static string str_wizard_resultCalib {
            get {
                return ResourceManager.GetString("str_wizard_resultCalib", resourceCulture);
            }
        }
        
        internal static string str_wizard_selectItem {
            get {
                return ResourceManager.GetString("str_wizard_selectItem", resourceCulture);
            }
        }
        
        internal static string str_wizard_setItem {
            get {
                return ResourceManager.GetString("str_wizard_setItem", resourceCulture);
            }
        }
        
        internal static string str_wizard_setTarget {
            get {
                return ResourceManager.GetString("str_wizard_setTarget", resourceCulture);
            }
        }
        
        internal static string str_wizard_setTarget_leokai2 {
            get {
                return ResourceManager.GetString("str_wizard_setTarget_leokai2", resourceCulture);
            }
        }
        
        internal static string str_wizard_topMenu {
            get {
                return ResourceManager.GetString("str_wizard_topMenu", resourceCulture);
            }
        }
    }
}
