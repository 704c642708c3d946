/*
 * Declares two value types nested in the partial FileIO class to carry measurement data. st_parame
 * holds measurement-condition settings, every one as a raw byte array. st_jgd_parame holds three
 * per-colour arrays of unsigned 16-bit values. Neither type allocates its arrays, so every field
 * is null until the caller assigns it.
 */
using System;
using System.Windows.Forms;

namespace FileIO_Library
{
    public partial class FileIO
    {
        #region Structures
        /// <summary>
        /// Each field is a byte array with no fixed length, so the size of each setting is set
        /// wherever the struct is filled. Because this is a struct, assigning one instance to
        /// another copies only the array references, so both copies share and modify the same
        /// arrays.
        /// </summary>
        public struct st_parame
        {
            //計測条件
            public byte[] pmpm;    //計測時のプログラム名
            /// <summary>
            /// Text fields such as this name are stored as bytes rather than strings, so any
            /// conversion to or from text happens outside this struct.
            /// </summary>
            public byte[] pman;    //計測ポイント名
            public byte[] pmdi;    //計測日時
            public byte[] pmpr;    //通常計測結果選択 Normal Parallel
            public byte[] pmcl;    //色調条件選択     Normal
            public byte[] pmcc;    //カラーチャート選択　idle
            public byte[] pmgr;    //補正ゲインｒ
            public byte[] pmgg;    //補正ゲインｇ
            public byte[] pmgb;    //補正ゲインｂ
            public byte[] pmor;    //補正オフセットｒ
            public byte[] pmog;    //補正オフセットｇ
            public byte[] pmob;    //補正オフセットｂ
            public byte[] pmgt;    //ガンマ補正番号
            public byte[] pmfw;    //フィルタ
            public byte[] pmfr;    //フィルタｒ
            public byte[] pmfg;    //フィルタｇ
            public byte[] pmfb;    //フィルタｂ
            public byte[] pmcn;    //色調補正番号                  
            public byte[] pmbr;    //背景補正
            public byte[] pmco;    //色調補正オフ
            public byte[] pmti;    //タイミング
            public byte[] pmrn;    //燐酸測定番号
            public byte[] pmmn;    //モリブデン酸測定番号
            public byte[] pmbn;    //酒石酸測定番号
            public byte[] pmgc;    //ガンマ補正係数
            public byte[] pmgf;    //ガンマ補正切り換え値
            public byte[] pmdr;    //計測濃度補正ゲイン
            public byte[] pmdg;    //計測濃度補正ゲイン
            public byte[] pmdb;    //計測濃度補正ゲイン
            public byte[] pmrw;    //周囲光差し引き値ｗ
            public byte[] pmrr;    //周囲光差し引き値ｒ
            public byte[] pmrg;    //周囲光差し引き値ｇ
            public byte[] pmrb;    //周囲光差し引き値ｂ
            public byte[] pmkw;    //計測濃度差し引き値ｗ
            public byte[] pmkr;    //計測濃度差し引き値ｒ
            public byte[] pmkg;    //計測濃度差し引き値ｇ
            public byte[] pmkb;    //計測濃度差し引き値ｂ
            public byte[] pmcb;    //カラー項目判定毎の使用項目  呼び出し項目
            public byte[] pmar;    //アテスト色調補正―ｒ　使用しない
            public byte[] pmao;    //アテスト色調補正ーｏ
            public byte[] pmay;    //アテスト色調補正一ｙ
            public byte[] pmag;    //アテスト色調補正一ｇ
            public byte[] pmac;    //アテスト色調補正―ｃ
            public byte[] pmab;    //アテスト色調補正―ｂ
            public byte[] pmam;    //アテスト色調補正一ｍ
            public byte[] pmhr;    //(使用せず)
            /// <summary>
            /// The fields from here through pmlp have no description, but they keep the same
            /// byte-array form as the rest.
            /// </summary>
            public byte[] pmho;    
            public byte[] pmhy;    
            public byte[] pmhg;    
            public byte[] pmhc;    
            public byte[] pmhb;    
            public byte[] pmhm;    
            public byte[] pmsr;    
            public byte[] pmso;    
            public byte[] pmsy;    
            public byte[] pmsg;    
            public byte[] pmsc;    
            public byte[] pmsb;    
            public byte[] pmsm;    
            public byte[] pmlr;    
            public byte[] pmlo;    
            public byte[] pmly;    
            public byte[] pmlg;    
            public byte[] pmlc;    
            public byte[] pmlb;    
            public byte[] pmlm;    
            public byte[] pmcm;    
            public byte[] pmcd;    
            public byte[] pmla;    
            public byte[] pmlp;
            /// <summary>
            /// The fields from here to the end describe a calibration curve and its unit handling.
            /// </summary>
            public byte[] pmcv;    //CVのカテゴリ
            public byte[] pmma;    // 検量線の名前
            public byte[] pmus;    // 検量線の単位
            public byte[] pmrp;    // 検量線の修正有無
            public byte[] pmen;    // 検量線の使用・不使用
            public byte[] pmdy;    // 検量線定義種別(70=標準条件、69=色度条件)
            public byte[] pmst;    // 検量線タイプ(82=検量線、78=判定線)
            /// <summary>
            /// The bracketed numbers on this field and the next five only number these settings in
            /// sequence.
            /// </summary>
            public byte[] pmme;    // 単位変換(1)
            public byte[] pmgm;    // 小数点位置(2)
            public byte[] pmll;    // 付加切片(3)
            public byte[] pmux;    // 最大回帰値(4)
            public byte[] pmtm;    // 取り込み小数点(5)
            public byte[] pmtl;    // 取り込み最大回帰値(6)
            public byte[] pmdc;    // 濃度単位
            public byte[] pmqn;    // 分析試薬名
        }
        /// <summary>
        /// The three arrays are separate references, and nothing here keeps their lengths equal, so
        /// code that indexes them together must check.
        /// </summary>
        public struct st_jgd_parame
        {
            /// <summary>
            /// Each element holds a value from 0 to 65535.
            /// </summary>
            public UInt16[] red;
            public UInt16[] green;
            public UInt16[] blue;
        }
        #endregion


    }
}
