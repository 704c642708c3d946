/*
 * Saves and loads an AppInfo as XML in a file whose path is the roaming application data folder
 * joined to the filename given at construction. Saving creates a missing folder and overwrites the
 * file. Loading falls back to a default AppInfo when the file can't be opened or parsed.
 */
using System;
using System.IO;
using System.Xml.Serialization; //XMLシリアル化

namespace AppSetingInfoFile {
    //--------------------------------------
    // 戻り値の定義
    //--------------------------------------
    public enum Result {
        SUCCESS = 0,            // 正常終了
        FALED = 1,              // 失敗
    }

    // ------------------------------------------------------------
    //フォームに関する設定項目の読込/保存
    // ------------------------------------------------------------
    public class AppInfoReadWrite {
		
        private XmlSerializer _xml;
        private string _filename;

        //--------------------------------------
        //コンストラクター
        //--------------------------------------
        public AppInfoReadWrite( string filename ) {
            _filename = filename;
        }

        //--------------------------------------
        //XMLファイルの作成
        //　target　アプリケーション設定を引き渡す変数
        //--------------------------------------
        public Result AppInfoSaveXML( AppInfo target ){
            _xml = new XmlSerializer( typeof( AppInfo ) );
            // Plain string concatenation adds no separator, so _filename must begin with one, for
            // example "\\App\\set.xml" after the data folder.
            string path = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ) + _filename;
            string dir = Path.GetDirectoryName( path );
            if( dir.Length > 0 && !System.IO.Directory.Exists( dir ) ) {
                System.IO.Directory.CreateDirectory( dir );
            }
            // FileMode.Create truncates an existing file, so the previous settings are replaced
            // entirely.
            FileStream fs = new FileStream( path , FileMode.Create );
            _xml.Serialize( fs , target );
            fs.Close( );

            return Result.SUCCESS;
        }

        //--------------------------------------
        //XMLファイルの読込
        //    target　アプリケーション設定を引き渡す変数
        //--------------------------------------
        public Result appInfoLoadXML( out AppInfo target ){
            FileStream fs = null;
            _xml = new XmlSerializer( typeof( AppInfo ) );
            try {
                fs = new FileStream( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ) + _filename , FileMode.Open );
                target = (AppInfo)_xml.Deserialize( fs );
            }
            catch {
                target = new AppInfo( );
            }
            finally {
                if( !( fs == null ) ) {
                    fs.Close( );
                }
            }

            return Result.SUCCESS;
        }
    }
}
