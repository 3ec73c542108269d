/*
 * Keeps a fixed, ordered list of answer names and maps level or question numbers onto it. Modulo
 * wraps the number, so any non-negative number picks an entry. A negative one keeps its sign under
 * C# % and fails as an index. Sprite resource names come from a name plus "0" for the question
 * picture or "1" for the result. The constructor seeds Unity's random generator from the clock
 * before it fills the list.
 */
using UnityEngine;
using System.Collections;

public class Data {
	/// <summary>
	/// Index order decides which name each level gets, so reordering or inserting entries changes
	/// the answer of every later level.
	/// </summary>
	private ArrayList list;
	private ArrayList lt1;
	private int before = -1;

	public	Data () {
		// Casting Ticks to int keeps only its low 32 bits, which still differ from run to run.
		UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
		list = new ArrayList();
		list.Add("Eevee");
		list.Add("Zubat");
		list.Add("Raichu");
		list.Add("Squirtle");
		list.Add("Pikachu");
		list.Add("Bulbasaur");
		list.Add("Butterfree");
		list.Add("Charmander");
		list.Add("Arbok");
		list.Add("Ekans");
		list.Add("Cloyster");
		list.Add("Cubone");
		list.Add("Mankey");
		list.Add("Abra");
		list.Add("Arcanine");
		list.Add("Beedrill");
		list.Add("Aerodactyl");
		list.Add("Bellsprout");
		list.Add("Blastoise");
		list.Add("Caterpie");
		list.Add("Charizard");
		list.Add("Charmeleon");
		list.Add("Clefable");
		list.Add("Hitmonlee");
		list.Add("Venusaur");
		list.Add("Horsea");
		list.Add("Paras");
		list.Add("Parasect");
		list.Add("Persian");
		list.Add("Clefairy");
		list.Add("Dewgong");
		list.Add("Diglett");
		list.Add("Ditto");
		list.Add("Chansey");
		list.Add("Doduo");
		list.Add("Dratini");
		list.Add("Exeggcute");
		list.Add("Drowzee");
		list.Add("Goldeen");
		list.Add("Golduck");
		list.Add("Dugtrio");
		list.Add("Electabuzz");
		list.Add("Electrode");
		list.Add("Fearow");
		list.Add("Flareon");
		list.Add("Gastly");
		list.Add("Gengar");
		list.Add("Exeggutor");
		list.Add("Geodude");
		list.Add("Gloom");
		list.Add("Golbat");
		list.Add("Magmar");
		list.Add("Golem");
		list.Add("Magnemite");
		list.Add("Graveler");
		list.Add("Grimer");
		list.Add("Growlithe");
		list.Add("Seaking");
		list.Add("Seel");
		list.Add("Gyarados");
		list.Add("Haunter");
		list.Add("Kadabra");
		list.Add("Kakuna");
		list.Add("Hitmonchan");
		list.Add("Hypno");
		list.Add("Ivysaur");
		list.Add("Kangaskhan");
		list.Add("Kingler");
		list.Add("Koffing");
		list.Add("Krabby");
		list.Add("Lapras");
		list.Add("Lickitung");
		list.Add("Machoke");
		list.Add("Machop");
		list.Add("Venonat");
		list.Add("Magikarp");
		list.Add("Magneton");
		list.Add("Marowak");
		list.Add("Meowth");
		list.Add("Metapod");
		list.Add("Mew");
		list.Add("Nidoran");
		list.Add("Nidorina");
		list.Add("Mewtwo");
		list.Add("Nidoqueen");
		list.Add("Tauros");
		list.Add("Tentacool");
		list.Add("Ninetales");
		list.Add("Oddish");
		list.Add("Omanyte");
		list.Add("Onix");
		list.Add("Pidgeot");
		list.Add("Nidorino");
		list.Add("Pidgeotto");
		list.Add("Pinsir");
		list.Add("Poliwag");
		list.Add("Poliwrath");
		list.Add("Porygon");
		list.Add("Primeape");
		list.Add("Psyduck");
		list.Add("Weedle");
		list.Add("Rapidash");
		list.Add("Rattata");
		list.Add("Dragonite");
		list.Add("Weepinbell");
		list.Add("Rhyhorn");
		list.Add("Scyther");
		list.Add("Seadra");
		list.Add("Shellder");
		list.Add("Slowbro");
		list.Add("Kabuto");
		list.Add("Kabutops");
		list.Add("Slowpoke");
		list.Add("Snorlax");
		list.Add("Spearow");
		list.Add("Starmie");
		list.Add("Tangela");
		list.Add("Tentacruel");
		list.Add("Venomoth");
		list.Add("Vileplume");
		list.Add("Vaporeon");
		list.Add("Vulpix");
		list.Add("Wartortle");
		list.Add("Wigglytuff");
		list.Add("Zapdos");
		list.Add("Alakazam");
		Debug.Log (list.Count);
	}

	/// <summary>
	/// With the 126 names listed, level 130 gives 130 % 126 = 4, the fifth name, so play cycles
	/// back to the start after the last entry.
	/// </summary>
	public string GetDataLevel(int level){
		return (string)list[level % list.Count];
	}

	/// <summary>
	/// n = 3 gives the fourth name with "0" appended, the same form Image uses when it loads the
	/// question sprite from Res/.
	/// </summary>
	public string GetQuestionImage(int n){
		return list[n % list.Count] + "0";
	}

	public string GetResult(int n){
		return list[n % list.Count] + "1";
	}
	private int GetRandom(int ans){
		while (true) {
			int k = UnityEngine.Random.Range(0,list.Count);
			bool bk = true;
			for(int i=0;i<lt1.Count;i++){
				if(k == (int)lt1[i]){
					bk = false;
				}
			}
			if(bk && k!=ans){
				lt1.Add(k);
				return k;
			}
		}
	}
}
