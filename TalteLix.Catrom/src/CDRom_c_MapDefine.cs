using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Microsoft.VisualBasic;

namespace TalteLix.Catrom {
	public partial class CDRom {
		//--------------c_MapDefine
		/// <summary>
		/// カタログの配置図に必要な情報
		/// </summary>
		public class c_MapDefine {
			/// <summary>
			/// 配置図のブロックのそれぞれの位置の定義
			/// </summary>
			public List<c_MapItem> MapItem = new List<c_MapItem>();
			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="defineName">カタログ配置図の情報を含むファイル名</param>
			/// <param name="info">情報（カタログの情報を格納したCD-ROMのクラス）</param>
			/// <returns>配置図リストを正常に取得できたか</returns>
			public bool Initialize(string defineName, c_Info info ) {
				string str = ReadFromFile( defineName );
				// A missing file gives false and leaves the existing items untouched.
				if ( str.Length <= 0 ) return false;

				string[] lines;
				string[] delchar = { "\t" };
				// Splits on newline only, so a trailing carriage return stays in the fifth column;
				// Convert.ToSByte tolerates that whitespace.
				lines = str.Split( '\n' );
				foreach ( string line in lines ) {
					string[] cols = line.Split( delchar, StringSplitOptions.None );
					// Only five-column rows count; a bad number in any of them throws out of
					// Initialize.
					if ( cols.Length == 5 ) {
						//ちゃんとあるかチェック
						c_MapItem mapItem = new c_MapItem();
						mapItem.BlockId = Convert.ToSByte( info.Area.GetBlockId( CatRomSetup.StrConv( cols[0], VbStrConv.Wide ) ) );
						mapItem.SpaceNo = Convert.ToSByte(cols[1]);
						mapItem.XPos = Convert.ToInt16(cols[2]);
						mapItem.YPos = Convert.ToInt16(cols[3]);
						mapItem.Layout = Convert.ToSByte( cols[4] );
						this.MapItem.Add( mapItem );
					}
				}
				return true;
			}
			/// <summary>
			/// 配置図定義情報のファイル
			/// </summary>
			/// <param name="defineName">配置図定義情報のファイル</param>
			private string ReadFromFile( string defineName ) {
				byte[] buffer = CatRom.ReadAllBytes( defineName );
				if ( buffer == null ) return "";
				Encoding enc = selectEncoding( buffer );
				if ( enc == System.Text.Encoding.Unicode || enc == System.Text.Encoding.BigEndianUnicode ) {
					return selectEncoding( buffer ).GetString( buffer, 2, buffer.Length - 2 );
				}
				return enc.GetString( buffer, 0, buffer.Length );
			}
			/// <summary>
			/// ブロックの個数からアイテムを特定する。
			/// </summary>
			public int GetItemIndex( CDRom ctrm, int id ) {
				int blockid = ctrm.Circle[id].BlockId;
				int spaceno = ctrm.Circle[id].SpaceNo;
				// The search starts near id / 2 because each space holds two circles, then wraps
				// around the whole list. With no items there is nothing to find.
				if ( this.MapItem.Count <= 0 ) return -1;
				int index = ( id / 2 ) % this.MapItem.Count;
				for ( int i = 0; i < this.MapItem.Count; i++ ) {
					if ( this.MapItem[index].BlockId == blockid && this.MapItem[index].SpaceNo == spaceno )
						return index;
					index = ++index % this.MapItem.Count;
				}
				return -1;
			}
			/// <summary>
			/// 矩形の位置を取得する。
			/// </summary>
			/// <param name="ctrm">CDRom情報</param>
			public Rectangle GetRectangle( CDRom ctrm, int id ) {
				Rectangle rect = new Rectangle();

				int midx=GetItemIndex(ctrm, id);
				if ( midx < 0 ) return rect;
				rect.X = MapItem[midx].XPos;
				rect.Y = MapItem[midx].YPos;
				// Odd layouts split a desk into left and right halves, even layouts into top and
				// bottom halves; SpaceNoSub, together with the layout number, decides which half
				// gets the +1 offset.
				if ( MapItem[midx].Layout % 2 == 1 ) {
					//列の配置が３列（１、３）の場合
					rect.Width = ctrm.Info.Desk.Width / 2;
					rect.Height = ctrm.Info.Desk.Height;
					if ( ( MapItem[midx].Layout == 1 && ctrm.Circle[id].SpaceNoSub == 1 ) || ( MapItem[midx].Layout == 3 && ctrm.Circle[id].SpaceNoSub == 0 ) )
						rect.X += rect.Width + 1;
				}
				else {
					//列の配置が2列（２、４）の場合
					rect.Width = ctrm.Info.Desk.Width;
					rect.Height = ctrm.Info.Desk.Height / 2;
					if ( ( MapItem[midx].Layout == 2 && ctrm.Circle[id].SpaceNoSub == 1 ) || ( MapItem[midx].Layout == 4 && ctrm.Circle[id].SpaceNoSub == 0 ) )
						rect.Y += rect.Height + 1;
				}
				return rect;
			}
			/// <summary>
			/// 配置図の定義
			/// </summary>
			/// <remarks>
			/// MAP***.DATに定義されていた情報のクラス
			/// </remarks>
			public class c_MapItem {
				/// <summary>
				/// 配置図のブロック
				/// </summary>
				public sbyte BlockId = -1;
				/// <summary>
				/// 配置図でのブロック内でのスペース番号
				/// <remarks>
				/// 2つで１個のスペースを扱うため注意。
				/// なので同じ数が２つあるのもしょうがないこととして。
				/// </remarks>
				/// </summary>
				public sbyte SpaceNo = -1;
				/// <summary>
				/// 配置図でのブロック内での下記X座標
				/// </summary>
				public Int16 XPos = -1;
				/// <summary>
				/// 配置図でのブロック内での下記Y座標
				/// </summary>
				public Int16 YPos = -1;
				/// <summary>
				/// サークルの配置
				/// <remarks>
				/// 1　サークルが１行に３列に配置されている。
				/// 2　サークルが２列に２行配置されている。
				/// 3　サークルが１行に３列に配置されており、２列目より１つ目が先に配置される。
				/// 4　サークルが２列に２行配置されており、２列目より１つ目が先に配置される。
				/// なぜこんなめんどくさいことをしているかは不明。ロジカルに行けばこの情報はいらないはずなのだが・・。
				/// </remarks>
				/// </summary>
				public sbyte Layout = -1;//1:３列が先、2:２列が先、3:３列が後、4:２列が後
			}
		}
		//----------------

	}
}
