using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;
using System.Windows.Forms;
using System.Security.Permissions;

namespace C1.Win.Input.GrapeCity.Editors
{
    /// <summary>
    /// 読み取り文字出力先情報を格納するクラス。
    /// </summary>
    [TypeConverter(typeof(ReadingStringOutputConverter))]
    public struct ReadingStringOutput
    {
        /// <summary>
        /// 「なし」を示す値。
        /// </summary>
        public static ReadingStringOutput None => new ReadingStringOutput();

        /// <summary>
        /// A default instance has a null target, a zero mode and the flag off, so it is equal to
        /// None.
        /// </summary>
        object _outputTarget;
        ReadingStringOutputMode _outputMode;
        bool _enableAlphabetReadingMapping;

        /// <summary>
        /// 初期値を指定して ReadingStringOutput 構造体の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="outputTarget">出力先として動作するオブジェクト。</param>
        /// <param name="outputMode">出力方法。</param>
        public ReadingStringOutput(object outputTarget, ReadingStringOutputMode outputMode)
            : this(outputTarget, outputMode, false) { }

        /// <summary>
        /// 初期値を指定して ReadingStringOutput 構造体の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="outputTarget">出力先として動作するオブジェクト。</param>
        /// <param name="outputMode">出力方法。</param>
        /// <param name="enableAlphabetReadingMapping">ローマ字のうち「ウ」と「ヴ」を区別して変換するかどうかを示す値。</param>
        public ReadingStringOutput(object outputTarget, ReadingStringOutputMode outputMode, bool enableAlphabetReadingMapping)
        {
            _outputMode = outputMode;
            _outputTarget = outputTarget;
            _enableAlphabetReadingMapping = enableAlphabetReadingMapping;
        }

        /// <summary>
        /// 出力先となるコントロールを取得するように設定します。
        /// </summary>
        [HelpKey("ReadingStringOutput.TargetControl")]
        public Control TargetControl
        {
            get
            {
                // This is null whenever the target is not a Control. Target may still hold an
                // object that this property does not show.
                return _outputTarget == null ? null : _outputTarget as Control;
            }
            set
            {
                // Assigning null clears the target, even when it held a non-Control object set
                // through Target.
                _outputTarget = value;
            }
        }

        /// <summary>
        /// 出力先となるオブジェクトを取得するように設定します。
        /// </summary>
        [Browsable(false)]
        public object Target
        {
            get { return _outputTarget; }
            set { _outputTarget = value; }
        }

        /// <summary>
        /// クライアントコントロールへ出力する方法を示す値を取得するように設定します。
        /// </summary>
        [HelpKey("ReadingStringOutput.OutputMode")]
        public ReadingStringOutputMode OutputMode
        {
            get { return _outputMode; }
            set { _outputMode = value; }
        }

        /// <summary>
        /// ローマ字のうち「ウ」と「ヴ」の両方を示す文字列を区別して変換するかどうかを決定する値を取得、または設定します。
        /// </summary>
        [HelpKey("ReadingStringOutput.EnableAlphabetReadingMapping")]
        public bool EnableAlphabetReadingMapping
        {
            get { return _enableAlphabetReadingMapping; }
            set { _enableAlphabetReadingMapping = value; }
        }

        /// <summary>
        /// 特定の ReadingStringOutput オブジェクトが現在の ReadingStringOutput オブジェクトと等しいかどうかを示す値を返します。
        /// </summary>
        /// <param name="obj">ReadingStringOutput オブジェクトと比較する対象とする Object オブジェクト。</param>
        /// <returns>指定された ReadingStringOutput オブジェクトが現在の ReadingStringOutput オブジェクトと等しい場合は true。等しくない場合は false。</returns>
        public override bool Equals(object obj)
        {
            // Null or any other type gives false, because only a boxed ReadingStringOutput passes
            // the is test.
            return (obj is ReadingStringOutput) && (this == (ReadingStringOutput)obj);
        }

        /// <summary>
        /// 指定する ReadingStringOutput の値が互いに等しいかどうかを示す値を返します。
        /// </summary>
        /// <param name="a">ReadingStringOutput オブジェクト。</param>
        /// <param name="b">ReadingStringOutput オブジェクト。</param>
        /// <returns>a と b が同じ値であれば true。異なっていれば false。</returns>
        public static bool operator ==(ReadingStringOutput a, ReadingStringOutput b)
        {
            // The target is compared with the object == operator, so this is reference identity.
            // Two distinct target objects never match, even if their own Equals would call them
            // equal.
            return a._outputTarget == b._outputTarget && a.OutputMode == b.OutputMode &&  a.EnableAlphabetReadingMapping == b.EnableAlphabetReadingMapping;
        }

        /// <summary>
        /// 指定する ReadingStringOutput の値が等しくないかどうかを示す値を返します。
        /// </summary>
        /// <param name="a">ReadingStringOutput オブジェクト。</param>
        /// <param name="b">ReadingStringOutput オブジェクト。</param>
        /// <returns>a と b が同じ値であれば false。異なっていれば true。</returns>
        public static bool operator !=(ReadingStringOutput a, ReadingStringOutput b)
        {
            return !(a == b);
        }

        /// <summary>
        /// 現在の ReadingStringOutput オブジェクトのハッシュ関数として機能します。
        /// </summary>
        /// <returns>現在のオブジェクトのハッシュ コード。</returns>
        public override int GetHashCode()
        {
            // Equals and == treat two values with the same target instance, mode and flag as
            // equal. Any change here must keep such values hashing alike.
            return base.GetHashCode();
        }
    }
}
