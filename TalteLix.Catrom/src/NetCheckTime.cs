/*
 * Records four kinds of time for each circle ID: when it was last checked, and the Last-Modified
 * times of its homepage, Circlems page and RSS feed. Each time is stored as whole seconds relative
 * to baseTime, in one int dictionary per TargetTime value. check() rate-limits network access,
 * fetching headers at most once per checkMinimumSpan seconds for each circle. serialize and
 * deserialize convert one dictionary to and from "id=seconds" pairs joined by commas, so the data
 * can be persisted as text.
 */
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TalteLix.Catrom
{
	public class NetCheckTime
	{
		#region メンバ定義

		/// <summary>
		/// 対象となる時刻を表す列挙体です。
		/// </summary>
		public enum TargetTime {
			/// <summary>調査した時刻です。</summary>
			CHECK_TIME = 0,
			/// <summary>ホームページの更新時刻です。</summary>
			HP_UPDATE = 1,
			/// <summary>CirCLEMSの更新時刻です。</summary>
			CIRCLEMS_UPDATE = 2,
			/// <summary>RSSの更新時刻です。</summary>
			RSS_UPDATE = 3
		};

		/// <summary>
		/// サーバーに対する最短チェック時間（秒単位）を表す値です。
		/// </summary>
		public const int checkMinimumSpan = 300;

		/// <summary>
		/// 各サークルごとの時刻を管理する配列です。
		/// </summary>
		public Dictionary<int, int>[] timeArray;

		/// <summary>
		/// 基準となる年月日を表す値です。
		/// </summary>
		public long baseTime; // タイムスタンプベース値。int変換をしやすくする。

		#endregion

		#region コンストラクタ

		/// <summary>
		/// このクラスのコンストラクタです。
		/// </summary>
		public NetCheckTime() {
			// One dictionary per enum member, indexed by the member's numeric value, so the
			// TargetTime values must stay contiguous from 0.
			timeArray = new Dictionary<int, int>[Enum.GetValues(typeof(TargetTime)).Length];

			for (int i = 0; i < timeArray.Length; i++) timeArray[i] = new Dictionary<int, int>();

			DateTime b = new DateTime(1980, 1, 1);
			// baseTime is in seconds, not ticks. setTime subtracts it and getTime adds it back, so
			// stored offsets fit in an int, which covers about 68 years on either side of the
			// base.
			baseTime = b.Ticks / TimeSpan.TicksPerSecond;
		}

		#endregion

		#region メソッド

		/// <summary>
		/// serializeで変換した文字列から復元します。
		/// </summary>
		/// <param name="target">変換する対象です。</param>
		/// <param name="serialStr">serializeで変換した文字列です。</param>
		public void deserialize(TargetTime target, string serialStr) {

			// 現在あるデータを破棄
			clearTime(target);

			// 対象の配列番号
			int t = (int)target;

			// 空文字列の場合は何もしない
			if (serialStr == "") return;

			// Any malformed pair clears all data for the target and shows a warning, so no partial
			// load is left behind. Examples are a piece without '=', which makes kv[1] throw, or a
			// repeated id, which makes Add throw.
			try {
				// カンマで分割
				string[] pairs = serialStr.Split(',');

				// idと時刻を取り出して格納する
				foreach(string pair in pairs ) {
					// Empty pieces, such as the one left by a trailing comma, are skipped.
					if( pair != "" ){
						string[] kv = pair.Split('=');
						int key = Convert.ToInt32(kv[0]);
						int val = Convert.ToInt32(kv[1]);
						timeArray[t].Add(key, val);
					}
				}

				}catch(Exception e) {
					clearTime(target);
					MessageBox.Show("Internetチェック日時情報が破損しています\n" + e.Message, "例外発生", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

		/// <summary>
		///  格納した時刻情報を文字列に変換します。
		/// </summary>
		/// <param name="target">変換する対象です。</param>
		/// <returns>変換結果を返します。</returns>
		public string serialize(TargetTime target) {
			int t = (int)target;

			// 時刻データが個数が0の場合は、文字列に変換しない
			if (timeArray[t].Keys.Count <= 0) return "";

			StringBuilder sb = new StringBuilder();
			// カンマで区切って一つの文字列にする
			// id=time,id=time,というフォーマット
			foreach (int key in timeArray[t].Keys) {
					// Every pair gets a leading comma. Keys 5→100 and 9→200 build ",5=100,9=200",
					// and the first comma is removed below.
					sb.Append(","+key.ToString("0") + "=" + timeArray[t][key].ToString("0"));
			}

			// 先頭の「,」を削除しておく
			if( sb.Length > 1 ){
				return sb.ToString().Substring(1);
			}
			return "";
		}

		/// <summary>
		/// 格納したデータを消去します。
		/// </summary>
		/// <param name="target">消去対象</param>
		public void clearTime(TargetTime target) {
			int t = (int)target;
			timeArray[t].Clear();
		}

		/// <summary>
		/// 前回調査時刻と比較して、スペースを開けているかチェックします。
		/// </summary>
		/// <param name="circleData">チェック対象のサークルです。</param>
		/// <returns>調査を行ったら、true.行わなかったらfalse.</returns>
		public bool check(Circle circleData) {
			// Returns false without any network access when the circle has no URL, or when it was
			// checked less than checkMinimumSpan seconds ago.
			DateTime lastCheck = getTime(TargetTime.CHECK_TIME, circleData.Id);

			//どれもURLがなかったら時間制限関係ないね
			if( circleData.Url=="" && circleData.CirclemsUrl=="" && circleData.RssUrl=="" ) return false;

			// 前回調査時刻が記録されていたら、現在時刻と比較する
			if (lastCheck != DateTime.MinValue) {
				DateTime timeNow = System.DateTime.Now;
				// If the last check was at 12:00:00 and it is now 12:04:00, timeNow becomes
				// 11:59:00. That is earlier than lastCheck, so the check is skipped.
				timeNow = timeNow.AddSeconds(-1 * checkMinimumSpan);

				// 前回調査時刻が最短チェック時間内を指していたら、falseを返して終了
				if (timeNow < lastCheck) return false;
			}

			// 時刻更新の記録
			if( circleData.Url!="" ){
				// A response without Last-Modified yields MinValue, which makes setTime remove any
				// earlier entry. If a request throws, the exception propagates and CHECK_TIME is
				// not updated.
				setTime(TargetTime.HP_UPDATE, circleData.Id, getLastModified(circleData.Url));
			}
			if( circleData.CirclemsUrl!="" ){
				setTime(TargetTime.CIRCLEMS_UPDATE, circleData.Id, getLastModified(circleData.CirclemsUrl));
			}
			if( circleData.RssUrl!="" ){
				setTime(TargetTime.RSS_UPDATE, circleData.Id, getLastModified(circleData.RssUrl));
			}
			setTimeNow(TargetTime.CHECK_TIME, circleData.Id);
			return true;
		}

		/// <summary>
		///  指定したURLの Last-Modified ヘッダを返します。ヘッダが記載されていない場合は DateTime.MinValue を返します。
		/// </summary>
		/// <param name="uri">Last-Modified ヘッダを返したい URL。</param>
		/// <returns></returns>
		private DateTime getLastModified(string uri) {
			WebRequest webReq;
			WebResponse webRes;

			// webリクエストを取得
			webReq = System.Net.WebRequest.Create(uri);

			// webレスポンス
			using (webRes = webReq.GetResponse()) {
				//すべてのヘッダ要素名
				foreach( string el in webRes.Headers.AllKeys ){
					if( el == "Last-Modified" ){
						string[] formatArray = new string[]{"d", "D", "f", "F", "g", "G", "m", "r", "str", "t", "T", "u", "U", "y"};
						// ParseExact accepts any of the listed formats; "r" matches the RFC 1123
						// form that HTTP dates use.
						return DateTime.ParseExact(webRes.Headers[el], formatArray, System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None);
					}
				}
			}
			return DateTime.MinValue;
		}

		/// <summary>
		/// 指定した id の時間を返します。もし時間が設定されていない場合は、DateTime.MinValue を返します。
		/// </summary>
		/// <param name="target">取得対象です。</param>
		/// <param name="id">取得したいサークルのIDです。</param>
		/// <returns>取得した時間を返します。</returns>
		public DateTime getTime(TargetTime target, int id) {
			int t = (int)target;
			long n;

			if (!checkId(target, id)) return DateTime.MinValue;

			// This reverses setTime: offset plus baseTime gives seconds, which are then converted
			// to ticks. Sub-second precision was already dropped when the time was stored.
			n = timeArray[t][id];
			n += baseTime;
			n *= TimeSpan.TicksPerSecond;
			return new DateTime(n);
		}

		/// <summary>
		/// 指定した id があるかどうか調べます。
		/// </summary>
		/// <param name="target">調査対象です。</param>
		/// <param name="id">調査したいサークルのIDです。</param>
		public bool checkId(TargetTime target, int id) {
			int t = (int)target;

			return timeArray[t].ContainsKey(id);
		}

		/// <summary>
		/// 指定したサークルの時刻を現在時刻に設定します。
		/// </summary>
		/// <param name="target">設定対象です。</param>
		/// <param name="id">設定したいサークルのIDです。</param>
		public void setTimeNow(TargetTime target, int id) {
			setTime(target, id,DateTime.Now);
		}

		/// <summary>
		/// 指定したサークルの時刻を指定します。
		/// </summary>
		/// <param name="target">設定対象です。</param>
		/// <param name="id">設定したいサークルのIDです。</param>
		/// <param name="time">設定したい時刻です。</param>
		public void setTime(TargetTime target, int id, DateTime time) {
			int t = (int)target;

			//時刻なしにされてたら削除する
			if( time==DateTime.MinValue ){
				timeArray[t].Remove(id);
				return;
			}

			long val = time.Ticks;
			val /= TimeSpan.TicksPerSecond;
			val -= baseTime;

			// 内部の型がintなので変換してやる
			int intVal = Convert.ToInt32(val);

			// 該当サークルのキーがなかったら追加し、あれば書き換える
			if (!checkId(target, id))
				timeArray[t].Add(id, intVal);
			else
				timeArray[t][id] = intVal;
		}

		#endregion
	}
}
