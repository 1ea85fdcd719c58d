/*
 * Fills one ranking row. Set writes rank, score, date, name and country to the labels, shows
 * "Player" when the name is empty, and shows the flag only when the atlas has a sprite with the
 * lowercased flag name, hiding it otherwise.
 */
using UnityEngine;

// ランキング表示クラス.
namespace ObveZa.Scene.EndlessRanking
{
	public class Index : UnityEngine.MonoBehaviour {
		public UISprite background;
		public UILabel number;
		public UILabel point;
		public UILabel date;
		public UILabel name;
		public UILabel country;
		public UISprite flag;
		// 数値をセット.
		public void Set(string number,string point,string date,string name,string country,string flagName){
			this.number.text = number;
			this.point.text = point;
			this.date.text = date;
			if(string.IsNullOrEmpty(name)) this.name.text = "Player";
			else this.name.text = name;
			this.country.text = country;
			// 国旗のスプライトは存在するか.
			if(string.IsNullOrEmpty(flagName) == false && flag.atlas.GetSprite(flagName.ToLower()) != null){
				flag.spriteName = flagName.ToLower();
				flag.gameObject.SetActive(true);
			}
			else{
				flag.gameObject.SetActive(false);
			}
		}
	}
}
