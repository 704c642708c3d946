#pragma warning disable 1591

namespace Icon_Library.Properties {
    
    
    /// <summary>
    ///   プログラムで使用するローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Icon_Library.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap button01_a {
            get {
                object obj = ResourceManager.GetObject("button01_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button01_b {
            get {
                object obj = ResourceManager.GetObject("button01_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button01_c {
            get {
                object obj = ResourceManager.GetObject("button01_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button02_a {
            get {
                object obj = ResourceManager.GetObject("button02_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button02_b {
            get {
                object obj = ResourceManager.GetObject("button02_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button02_c {
            get {
                object obj = ResourceManager.GetObject("button02_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button03_a {
            get {
                object obj = ResourceManager.GetObject("button03_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button03_b {
            get {
                object obj = ResourceManager.GetObject("button03_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button03_c {
            get {
                object obj = ResourceManager.GetObject("button03_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button04_a {
            get {
                object obj = ResourceManager.GetObject("button04_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button04_b {
            get {
                object obj = ResourceManager.GetObject("button04_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button04_c {
            get {
                object obj = ResourceManager.GetObject("button04_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button05_a {
            get {
                object obj = ResourceManager.GetObject("button05_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button05_b {
            get {
                object obj = ResourceManager.GetObject("button05_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button05_c {
            get {
                object obj = ResourceManager.GetObject("button05_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button06_a {
            get {
                object obj = ResourceManager.GetObject("button06_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button06_b {
            get {
                object obj = ResourceManager.GetObject("button06_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button06_c {
            get {
                object obj = ResourceManager.GetObject("button06_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button07_a {
            get {
                object obj = ResourceManager.GetObject("button07_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button07_b {
            get {
                object obj = ResourceManager.GetObject("button07_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button07_c {
            get {
                object obj = ResourceManager.GetObject("button07_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button08_a {
            get {
                object obj = ResourceManager.GetObject("button08_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button08_b {
            get {
                object obj = ResourceManager.GetObject("button08_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button08_c {
            get {
                object obj = ResourceManager.GetObject("button08_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button09_a {
            get {
                object obj = ResourceManager.GetObject("button09_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button09_b {
            get {
                object obj = ResourceManager.GetObject("button09_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button09_c {
            get {
                object obj = ResourceManager.GetObject("button09_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button10_a {
            get {
                object obj = ResourceManager.GetObject("button10_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button10_b {
            get {
                object obj = ResourceManager.GetObject("button10_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button10_c {
            get {
                object obj = ResourceManager.GetObject("button10_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button20_a {
            get {
                object obj = ResourceManager.GetObject("button20_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button20_b {
            get {
                object obj = ResourceManager.GetObject("button20_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button20_c {
            get {
                object obj = ResourceManager.GetObject("button20_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button21_a {
            get {
                object obj = ResourceManager.GetObject("button21_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button21_b {
            get {
                object obj = ResourceManager.GetObject("button21_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button21_c {
            get {
                object obj = ResourceManager.GetObject("button21_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button22_a {
            get {
                object obj = ResourceManager.GetObject("button22_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button22_b {
            get {
                object obj = ResourceManager.GetObject("button22_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button22_c {
            get {
                object obj = ResourceManager.GetObject("button22_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button23_a {
            get {
                object obj = ResourceManager.GetObject("button23_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button23_b {
            get {
                object obj = ResourceManager.GetObject("button23_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button23_c {
            get {
                object obj = ResourceManager.GetObject("button23_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button24_a {
            get {
                object obj = ResourceManager.GetObject("button24_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button24_b {
            get {
                object obj = ResourceManager.GetObject("button24_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button24_c {
            get {
                object obj = ResourceManager.GetObject("button24_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button25_a {
            get {
                object obj = ResourceManager.GetObject("button25_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button25_b {
            get {
                object obj = ResourceManager.GetObject("button25_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button25_c {
            get {
                object obj = ResourceManager.GetObject("button25_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button26_a {
            get {
                object obj = ResourceManager.GetObject("button26_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button26_b {
            get {
                object obj = ResourceManager.GetObject("button26_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button26_c {
            get {
                object obj = ResourceManager.GetObject("button26_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button27_a {
            get {
                object obj = ResourceManager.GetObject("button27_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button27_b {
            get {
                object obj = ResourceManager.GetObject("button27_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button27_c {
            get {
                object obj = ResourceManager.GetObject("button27_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button30_a {
            get {
                object obj = ResourceManager.GetObject("button30_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button31_a {
            get {
                object obj = ResourceManager.GetObject("button31_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button32_a {
            get {
                object obj = ResourceManager.GetObject("button32_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button40_a {
            get {
                object obj = ResourceManager.GetObject("button40_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button50_a {
            get {
                object obj = ResourceManager.GetObject("button50_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button70_a {
            get {
                object obj = ResourceManager.GetObject("button70_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button70_b {
            get {
                object obj = ResourceManager.GetObject("button70_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button70_c {
            get {
                object obj = ResourceManager.GetObject("button70_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button71_a {
            get {
                object obj = ResourceManager.GetObject("button71_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button71_b {
            get {
                object obj = ResourceManager.GetObject("button71_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button71_c {
            get {
                object obj = ResourceManager.GetObject("button71_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button72_a {
            get {
                object obj = ResourceManager.GetObject("button72_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button72_b {
            get {
                object obj = ResourceManager.GetObject("button72_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button72_c {
            get {
                object obj = ResourceManager.GetObject("button72_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button73_a {
            get {
                object obj = ResourceManager.GetObject("button73_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button73_b {
            get {
                object obj = ResourceManager.GetObject("button73_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap button73_c {
            get {
                object obj = ResourceManager.GetObject("button73_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap custom_slider_left {
            get {
                object obj = ResourceManager.GetObject("custom_slider_left", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap custom_slider_right {
            get {
                object obj = ResourceManager.GetObject("custom_slider_right", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap custom_slider_top {
            get {
                object obj = ResourceManager.GetObject("custom_slider_top", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap i1pro2_a_01 {
            get {
                object obj = ResourceManager.GetObject("i1pro2_a_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap i1pro2_a_ref_01 {
            get {
                object obj = ResourceManager.GetObject("i1pro2_a_ref_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap i1pro2_b_01 {
            get {
                object obj = ResourceManager.GetObject("i1pro2_b_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap i1pro2_b_ref_01 {
            get {
                object obj = ResourceManager.GetObject("i1pro2_b_ref_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap i1pro2_c_01 {
            get {
                object obj = ResourceManager.GetObject("i1pro2_c_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap i1pro2_c_ref_01 {
            get {
                object obj = ResourceManager.GetObject("i1pro2_c_ref_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon1_a {
            get {
                object obj = ResourceManager.GetObject("icon1_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon1_a_ref {
            get {
                object obj = ResourceManager.GetObject("icon1_a_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon1_b {
            get {
                object obj = ResourceManager.GetObject("icon1_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon1_b_ref {
            get {
                object obj = ResourceManager.GetObject("icon1_b_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon1_c {
            get {
                object obj = ResourceManager.GetObject("icon1_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon1_c_ref {
            get {
                object obj = ResourceManager.GetObject("icon1_c_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon2_a {
            get {
                object obj = ResourceManager.GetObject("icon2_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon2_a_ref {
            get {
                object obj = ResourceManager.GetObject("icon2_a_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon2_b {
            get {
                object obj = ResourceManager.GetObject("icon2_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon2_b_ref {
            get {
                object obj = ResourceManager.GetObject("icon2_b_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon2_c {
            get {
                object obj = ResourceManager.GetObject("icon2_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon2_c_ref {
            get {
                object obj = ResourceManager.GetObject("icon2_c_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon3_a {
            get {
                object obj = ResourceManager.GetObject("icon3_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon3_a_ref {
            get {
                object obj = ResourceManager.GetObject("icon3_a_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon3_b {
            get {
                object obj = ResourceManager.GetObject("icon3_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon3_b_ref {
            get {
                object obj = ResourceManager.GetObject("icon3_b_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon3_c {
            get {
                object obj = ResourceManager.GetObject("icon3_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon3_c_ref {
            get {
                object obj = ResourceManager.GetObject("icon3_c_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon4_a {
            get {
                object obj = ResourceManager.GetObject("icon4_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon4_a_ref {
            get {
                object obj = ResourceManager.GetObject("icon4_a_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon4_b {
            get {
                object obj = ResourceManager.GetObject("icon4_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon4_b_ref {
            get {
                object obj = ResourceManager.GetObject("icon4_b_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon4_c {
            get {
                object obj = ResourceManager.GetObject("icon4_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon4_c_ref {
            get {
                object obj = ResourceManager.GetObject("icon4_c_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon5_a {
            get {
                object obj = ResourceManager.GetObject("icon5_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon5_a_ref {
            get {
                object obj = ResourceManager.GetObject("icon5_a_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon5_b {
            get {
                object obj = ResourceManager.GetObject("icon5_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon5_b_ref {
            get {
                object obj = ResourceManager.GetObject("icon5_b_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon5_c {
            get {
                object obj = ResourceManager.GetObject("icon5_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon5_c_ref {
            get {
                object obj = ResourceManager.GetObject("icon5_c_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon6_a {
            get {
                object obj = ResourceManager.GetObject("icon6_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon6_a_ref {
            get {
                object obj = ResourceManager.GetObject("icon6_a_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon6_b {
            get {
                object obj = ResourceManager.GetObject("icon6_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon6_b_ref {
            get {
                object obj = ResourceManager.GetObject("icon6_b_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon6_c {
            get {
                object obj = ResourceManager.GetObject("icon6_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon6_c_ref {
            get {
                object obj = ResourceManager.GetObject("icon6_c_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon7_a {
            get {
                object obj = ResourceManager.GetObject("icon7_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon7_a_ref {
            get {
                object obj = ResourceManager.GetObject("icon7_a_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon7_b {
            get {
                object obj = ResourceManager.GetObject("icon7_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon7_b_ref {
            get {
                object obj = ResourceManager.GetObject("icon7_b_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon7_c {
            get {
                object obj = ResourceManager.GetObject("icon7_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon7_c_ref {
            get {
                object obj = ResourceManager.GetObject("icon7_c_ref", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Logo_a {
            get {
                object obj = ResourceManager.GetObject("Logo_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap menu_base {
            get {
                object obj = ResourceManager.GetObject("menu_base", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap menu_base_orange {
            get {
                object obj = ResourceManager.GetObject("menu_base_orange", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap PC_a {
            get {
                object obj = ResourceManager.GetObject("PC_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap projector_a {
            get {
                object obj = ResourceManager.GetObject("projector_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap screen_a {
            get {
                object obj = ResourceManager.GetObject("screen_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap slider_base {
            get {
                object obj = ResourceManager.GetObject("slider_base", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap slider_num {
            get {
                object obj = ResourceManager.GetObject("slider_num", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap slider_top {
            get {
                object obj = ResourceManager.GetObject("slider_top", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Spider1_a {
            get {
                object obj = ResourceManager.GetObject("Spider1_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Spider2_a {
            get {
                object obj = ResourceManager.GetObject("Spider2_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap spyder5_a_01 {
            get {
                object obj = ResourceManager.GetObject("spyder5_a_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap spyder5_a_ref_01 {
            get {
                object obj = ResourceManager.GetObject("spyder5_a_ref_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap spyder5_b_01 {
            get {
                object obj = ResourceManager.GetObject("spyder5_b_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap spyder5_b_ref_01 {
            get {
                object obj = ResourceManager.GetObject("spyder5_b_ref_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap spyder5_c_01 {
            get {
                object obj = ResourceManager.GetObject("spyder5_c_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap spyder5_c_ref_01 {
            get {
                object obj = ResourceManager.GetObject("spyder5_c_ref_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SpyderX_icon_gray_75x75_mirror {
            get {
                object obj = ResourceManager.GetObject("SpyderX_icon_gray_75x75_mirror", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SpyderX_icon_gray_80x80_mirror {
            get {
                object obj = ResourceManager.GetObject("SpyderX_icon_gray_80x80_mirror", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SpyderX_icon_gray1 {
            get {
                object obj = ResourceManager.GetObject("SpyderX_icon_gray1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SpyderX_icon_gray3 {
            get {
                object obj = ResourceManager.GetObject("SpyderX_icon_gray3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SpyderX_icon_orange_75x75_mirror {
            get {
                object obj = ResourceManager.GetObject("SpyderX_icon_orange_75x75_mirror", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SpyderX_icon_orange_80x80_mirror {
            get {
                object obj = ResourceManager.GetObject("SpyderX_icon_orange_80x80_mirror", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SpyderX_icon_orange1 {
            get {
                object obj = ResourceManager.GetObject("SpyderX_icon_orange1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SpyderX_icon_orange3 {
            get {
                object obj = ResourceManager.GetObject("SpyderX_icon_orange3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap switch_a {
            get {
                object obj = ResourceManager.GetObject("switch_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap switch_a_resize {
            get {
                object obj = ResourceManager.GetObject("switch_a_resize", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap switch_b {
            get {
                object obj = ResourceManager.GetObject("switch_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap switch_b_resize {
            get {
                object obj = ResourceManager.GetObject("switch_b_resize", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap switch_c {
            get {
                object obj = ResourceManager.GetObject("switch_c", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap switch_c_resize {
            get {
                object obj = ResourceManager.GetObject("switch_c_resize", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap test_a {
            get {
                object obj = ResourceManager.GetObject("test_a", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap text_base {
            get {
                object obj = ResourceManager.GetObject("text_base", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}

#pragma warning restore 1591
