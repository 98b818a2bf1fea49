/*
 * Holds game-wide static state (table resource names, scene names, pet flags and an ad counter)
 * and the CSV helpers that load config tables. readTxt loads a TextAsset from Resources and turns
 * it into rows of comma-split cells. After the caller checks that result for null, it passes it to
 * one of the readTxtContent* methods. These treat row 0 as the header, pick one column and return
 * that column's values below the header as strings, ints or floats, either as one list or cut into
 * groups. GetPetTag maps a pet name to an index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


namespace AssemblyCSharp
{
	public class GamedataValue
	{
		public static string table_level_exp = "table_level_exp";
		//表格
		public static string table_food = "table_food";
		public static string table_clothes = "table_clothes";
		public static string table_indoor_objects = "table_indoor_objects";
		public static string table_kitchen_objects = "table_kitchen_objects";
		public static string table_outdoor_objects = "table_outdoor_objects";
		public static string table_bathroom_objects = "table_bathroom_objects";
		public static string table_bedroom_objects = "table_bedroom_objects";

		//小游戏场景名
		public static string little_game_1 = "MusicGame";
		public static string little_game_2 = "Game2048";
		public static string little_game_3 = "PianoScene";
		public static string little_game_4 = "GameDrawLine";
		public static string little_game_5 = "GameMath";
		public static string little_game_6 = "GameMemory";
		public static string little_game_7 = "GameBreakout";
		public static string little_game_8 = "GameCar";
		public static string little_game_9 = "GameJump";
		//宠物状态
		//睡觉提醒不出现
		public static bool sleep_alerm_can_hide = false;
		//吃饭提醒不出现
		public static bool eat_alerm_can_hide = false;

		//当前是否存在宠物
		public static bool Current_Pet_Is_True = false;

		//当前宠物编号
		public static int Current_Pet_Id = 0;
		//当前宠物动作
		public static PetState.EnumStatus CurrentPetSate = PetState.EnumStatus.EnumStatus_MAX;

		//主场景名
		public static string Scene_Name_Indoor = "InDoorScene";

		//主场景名(室外场景)
		public static string Scene_Name_Outoor = "OutDoorScene";

		//主场景名(卧室)
		public static string Scene_Name_BedRoom = "BedRoomScene";

		//主场景名(厨房)
		public static string Scene_Name_KitchenRoom = "KitChenScene";

		//主场景名(商店)
		public static string Scene_Name_ShopRoom = "ShopRoomScene";

		//最后出现的场景名包括小游戏场景 
		public static string Last_Scene_Name = string.Empty;


		//广告展示次数
		public static int ads_show_count = 0;

		private static Dictionary<string, int> bjg;

		//读取文件新方法
		public static List<List<string>> readTxt(string csv_name)
		{
			TextAsset content_csv = null;  
			List<List<string>> content_csv_output = new List<List<string>> ();
			
			// csv_name is a Resources path without file extension. When nothing loads, the method
			// logs and returns null instead of an empty list, and every reader below throws if
			// given a null table.
			content_csv = Resources.Load(csv_name,typeof(TextAsset)) as TextAsset;  
			if(content_csv == null){
				
				Debug.Log ("[Levels] level data is null!");
				return null ;
			}else{
				using (var reader = new FastStringReader(content_csv.text))
				{
					bool breakOutBothLoops = false;
					// The inner loop adds rows until ReadLine returns null. The outer loop then
					// reads once more and stops only if that read is null too; otherwise that line
					// is dropped and collecting resumes.
					while (!breakOutBothLoops)
					{
						bool breakOutForCheckingNull = true;
						while (breakOutForCheckingNull)
						{
							string line = reader.ReadLine();
							if(line == null)
								break;
							// Cells are cut at every comma with no quoting, so a cell cannot hold
							// a comma. A trailing comma gives an empty last cell, and rows may
							// differ in length.
							string[] items = line.Split(',');  
							List<string> output_items = new List<string>();
							for(int i = 0;i < items.Length;++i){
								
								output_items.Add(items[i]);
								
							}
							
							content_csv_output.Add(output_items); 
						}
						
						if (!breakOutBothLoops)
						{
							string line = reader.ReadLine();
							if(line == null)
								breakOutBothLoops = true;
						}
					}
				}
				return content_csv_output;
			}
			
		}

		//根据列表名字读取string 
		//参数 text_list 被读取的List 参数name 获取列名
		public static List<string> readTxtContentString(List<List<string>> text_list, string name){
			List<string> list = new List<string> ();
			int tag = 0;
			// The column is the first header cell that is a substring of name, not an exact match:
			// with headers id and price and name "price_max", column price is chosen. An empty
			// header cell matches any name, and if nothing matches the first column is used.
			for(int i = 0;i < text_list[0].Count; ++i){

				if (name.Contains(text_list[0][i])) {

					tag = i ;
					break;
				}
			}

			// Every row after the header is read, so each must have at least tag + 1 cells or the
			// indexer throws.
			for(int i=1;i < text_list.Count; ++i){
				list.Add(text_list[i][tag]);
			}

			return list;
		}

		//根据列表名字读取int
		//参数 text_list 被读取的List 参数name 获取列名
		public static List<int> readTxtContentInt(List<List<string>> text_list, string name){
			List<int> list = new List<int> ();
			int tag = 0;
			for(int i = 0;i < text_list[0].Count; ++i){
				
				if (name.Contains(text_list[0][i])) {
					
					tag = i ;
					break;
				}
			}
			
			for(int i=1;i < text_list.Count; ++i){
				
				// int.Parse throws on any empty or non-numeric cell in the column, including the
				// single empty cell that a blank line produces.
				list.Add(int.Parse(text_list[i][tag]));
			}
			
			return list;
		}

		//根据列表名字读取float
		//参数 text_list 被读取的List 参数name 获取列名
		public static List<float> readTxtContentFloat(List<List<string>> text_list, string name){
			List<float> list = new List<float> ();
			int tag = 0;
			for(int i = 0;i < text_list[0].Count; ++i){
				
				if (name.Contains(text_list[0][i])) {
					
					tag = i ;
					break;
				}
			}
			
			for(int i=1;i < text_list.Count; ++i){

				// float.Parse uses the current culture, so a cell written with a decimal point may
				// be rejected where the culture's separator is a comma.
				list.Add(float.Parse(text_list[i][tag]));
			}
			
			return list;
		}

		//根据列表名字读取string 类型为二维数组
		//参数 text_list 被读取的List 参数name获取列名 参数kind_num指文件中种类与数量的对应情况 string[] kind_num = {"4","3","2","5"};
		public static List<List<string>> readTxtContentString2List(List<List<string>> text_list, string name, int[] kind_num){
			List<List<string>> out_list = new List<List<string>> ();
			int tag = 0;
			for(int i = 0;i < text_list[0].Count; ++i){
				
				// Unlike the flat readers, the header cell must equal name exactly; with no match,
				// the first column is still used.
				if (name == text_list[0][i]) {
					
					tag = i ;
					break;
				}
			}

			// j walks down the rows from just below the header while kind_num cuts them into
			// consecutive groups. With kind_num {4,3,2,5}, rows 1–4, 5–7, 8–9 and 10–14 become
			// four lists. Rows past the sum are ignored, and a sum larger than the row count minus
			// one throws.
			int j = 1;
			for (int i = 0; i < kind_num.Length; ++i) {
				List<string> list = new List<string> ();
				for(int k = 0; k < kind_num[i]; ++k){

					list.Add(text_list[j][tag]);
					++j;
				}
				out_list.Add(list);
			}
			return out_list;
		}

		//根据列表名字读取int 类型为二维数组
		//参数 text_list 被读取的List 参数name 获取列名
		public static List<List<int>> readTxtContentInt2List(List<List<string>> text_list, string name, int[] kind_num){
			List<List<int>> out_list = new List<List<int>> ();
			int tag = 0;
			for(int i = 0;i < text_list[0].Count; ++i){
				
				if (name == text_list[0][i]) {
					
					tag = i ;
					break;
				}
			}
			
			// Grouping works as in readTxtContentString2List, with each cell parsed by int.Parse.
			int j = 1;
			for (int i = 0; i < kind_num.Length; ++i) {
				List<int> list = new List<int> ();
				for(int k = 0; k < kind_num[i]; ++k){
					
					list.Add(int.Parse(text_list[j][tag]));
					++j;
				}
				out_list.Add(list);
			}
			return out_list;
		}

		//根据列表名字读取float 类型为二维数组
		//参数 text_list 被读取的List 参数name 获取列名
		public static List<List<float>> readTxtContentFloat2List(List<List<string>> text_list, string name, int[] kind_num){
			List<List<float>> out_list = new List<List<float>> ();
			int tag = 0;
			for(int i = 0;i < text_list[0].Count; ++i){
				
				if (name == text_list[0][i]) {
					
					tag = i ;
					break;
				}
			}
			
			// Same grouping, with each cell parsed by float.Parse under the current culture.
			int j = 1;
			for (int i = 0; i < kind_num.Length; ++i) {
				List<float> list = new List<float> ();
				for(int k = 0; k < kind_num[i]; ++k){
					
					list.Add(float.Parse(text_list[j][tag]));
					++j;
				}
				out_list.Add(list);
			}
			return out_list;
		}

		//根据Pet获取对应的int值
		public static int GetPetTag(string value){
			// The 21 names CatAA to CatGC map to 0 through 20 in the order listed. Any other
			// value, null included, falls to default and returns 0, the same as CatAA.
			int tag = 0;
			switch (value) {
			case "CatAA":
				tag = 0;
				break;
			case "CatAB":
				tag = 1;
				break;
			case "CatAC":
				tag = 2 ;
				break;
			case "CatBA":
				tag = 3 ;
				break;
			case "CatBB":
				tag = 4 ;
				break;
			case "CatBC":
				tag = 5 ;
				break;
			case "CatCA":
				tag = 6 ;
				break;
			case "CatCB":
				tag = 7 ;
				break;
			case "CatCC":
				tag = 8 ;
				break;
			case "CatDA":
				tag = 9 ;
				break;
			case "CatDB":
				tag = 10 ;
				break;
			case "CatDC":
				tag = 11 ;
				break;
			case "CatEA":
				tag = 12 ;
				break;
			case "CatEB":
				tag = 13 ;
				break;
			case "CatEC":
				tag = 14 ;
				break;
			case "CatFA":
				tag = 15 ;
				break;
			case "CatFB":
				tag = 16 ;
				break;
			case "CatFC":
				tag = 17 ;
				break;
			case "CatGA":
				tag = 18 ;
				break;
			case "CatGB":
				tag = 19 ;
				break;
			case "CatGC":
				tag = 20 ;
				break;
			default:
				break;
			}
			return tag;
		}
	}
}
