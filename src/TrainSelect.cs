/*
 * Runs a ship shop screen that shows one ship model at a time with its base stats on four display
 * sliders. The player pays from a Score kept in PlayerPrefs, either to buy the ship or to buy
 * upgrade levels for it. Stats live in the shared Global.ships array and the chosen ship in
 * Global.TrainSelect, which play, mag, BuyShip and buyUP all read. Ownership is saved under
 * "store" plus the ship index, and upgrade levels under "Svalue" plus the ship index and slider
 * index. play decides what the selected ship allows, while mag and ValueChangeCheck keep sliders
 * at or above their saved levels and fill the cost array.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSelect : MonoBehaviour
{
		public Text Score;
		public GameObject[] trains;
		public GameObject[] panels;
		public GameObject[] title;
		public GameObject buttonNext;
		public GameObject buttonPrev;
		public GameObject Play;
		public GameObject Buy;
		public Text nameTrain;
		public Text spent;
		public int[] trainmass;
		public Slider[] sliders;
		public Text[] money;
		public float[] cost;
		public GameObject[] buybutton;
		public int shipspent;

		public Slider Health;
		public Slider Speed;
		public Slider CountGun;
		public Slider Agility;

		/// <summary>
		/// Starts large, but Start replaces it with the stored Score; after that it mirrors the
		/// Score shown on screen.
		/// </summary>
		public int scoreadd = 1000000;

		/// <summary>
		/// Index of the ship model on show, kept equal to Global.TrainSelect by Start, Next and
		/// Prev.
		/// </summary>
		private int indexTrain;

		public void Start ()
		{
				// Stats must be filled before the display sliders below read them.
				loadShip ();
				// Both arrays are created before the listeners, play and mag run, because those
				// write into them; cost gets one entry per price label.
				cost = new float[money.Length];
				trainmass = new int[title.Length];
				scoreadd = PlayerPrefs.GetInt ("Score", 0);
				Score.text = scoreadd.ToString ();
				// Every change to an upgrade slider, including values set from code, reprices
				// through ValueChangeCheck.
				for (int i = 0; i < sliders.Length; i++) {
						sliders [i].onValueChanged.AddListener ((float a) => {
								ValueChangeCheck ();
						});
				}
				Health.value = Global.ships [0].health;
				Speed.value = Global.ships [0].speed;
				Agility.value = Global.ships [0].rotationspeed;
				// The gun count is shown halved, so Avenger's 6 appears as 3.
				CountGun.value = Global.ships [0].canon / 2;
				trains [Global.TrainSelect].SetActive (true);
				// Next and Prev walk on from the ship that is shown.
				indexTrain = Global.TrainSelect;
				buttonPrev.SetActive (indexTrain > 0);
				buttonNext.SetActive (indexTrain < trains.Length - 1);
				play ();
				mag ();
		}

		/// <summary>
		/// Copies each ship's saved levels for sliders 0 to 3 into boom, damage, range and
		/// bullettime, using 0 when a key is missing. The key is plain string joining, so ship 2,
		/// slider 1 reads "Svalue21".
		/// </summary>
		public void SaveLocalData ()
		{

				for (int i = 0; i < Global.ships.Length; i++) {
						Global.ships [i].boom = PlayerPrefs.GetFloat ("Svalue" + i + (0), 0);
						Global.ships [i].damage = PlayerPrefs.GetFloat ("Svalue" + i + (1), 0);
						Global.ships [i].range = PlayerPrefs.GetFloat ("Svalue" + i + (2), 0);
						Global.ships [i].bullettime = PlayerPrefs.GetFloat ("Svalue" + i + (3), 0);
				}
		}

		private void LoadData ()
		{
				// Ship 0 is always owned; every other ship reads its flag from "store" plus its
				// index, and gets 0 if it was never bought.
				for (int i = 1; i < trainmass.Length; i++) {
						trainmass [i] = PlayerPrefs.GetInt ("store" + i, 0);
				}
				trainmass [0] = 1;
		}

		/// <summary>
		/// Sets the fixed name, price (spent) and stats of all seven ships, overwriting whatever
		/// Global.ships held before.
		/// </summary>
		private void loadShip ()
		{
				Global.ships [0].name = "Albatross";
				Global.ships [0].spent = 0;
				Global.ships [0].health = 100;
				Global.ships [0].speed = 2;
				Global.ships [0].rotationspeed = 1;
				Global.ships [0].damage = 1;
				Global.ships [0].range = 1;
				Global.ships [0].boom = 1;
				Global.ships [0].accuracy = 1;
				Global.ships [0].canon = 2;

				Global.ships [1].name = "Avenger";
				Global.ships [1].spent = 1000;
				Global.ships [1].health = 300;
				Global.ships [1].speed = 3;
				Global.ships [1].rotationspeed = 2;
				Global.ships [1].damage = 1;
				Global.ships [1].range = 1;
				Global.ships [1].boom = 1;
				Global.ships [1].accuracy = 1;
				Global.ships [1].canon = 6;

				Global.ships [2].name = "Chester";
				Global.ships [2].spent = 3000;
				Global.ships [2].health = 400;
				Global.ships [2].speed = 4;
				Global.ships [2].rotationspeed = 3;
				Global.ships [2].damage = 10;
				Global.ships [2].range = 40;
				Global.ships [2].boom = 1.2f;
				Global.ships [2].accuracy = 20;
				Global.ships [2].canon = 6;

				Global.ships [3].name = "Poseidon";
				Global.ships [3].spent = 5000;
				Global.ships [3].health = 500;
				Global.ships [3].speed = 5;
				Global.ships [3].rotationspeed = 4;
				Global.ships [3].damage = 10;
				Global.ships [3].range = 40;
				Global.ships [3].boom = 1.2f;
				Global.ships [3].accuracy = 20;
				Global.ships [3].canon = 10;

				Global.ships [4].name = "Starfish";
				Global.ships [4].spent = 10000;
				Global.ships [4].health = 700;
				Global.ships [4].speed = 7;
				Global.ships [4].rotationspeed = 5;
				Global.ships [4].damage = 10;
				Global.ships [4].range = 40;
				Global.ships [4].boom = 1.2f;
				Global.ships [4].accuracy = 20;
				Global.ships [4].canon = 10;

				Global.ships [5].name = "Victoria";
				Global.ships [5].spent = 50000;
				Global.ships [5].health = 900;
				Global.ships [5].speed = 9;
				Global.ships [5].rotationspeed = 8;
				Global.ships [5].damage = 10;
				Global.ships [5].range = 40;
				Global.ships [5].boom = 1.2f;
				Global.ships [5].accuracy = 20;
				Global.ships [5].canon = 18;

				Global.ships [6].name = "Pride";
				Global.ships [6].spent = 100000;
				Global.ships [6].health = 1000;
				Global.ships [6].speed = 10;
				Global.ships [6].rotationspeed = 10;
				Global.ships [6].damage = 10;
				Global.ships [6].range = 40;
				Global.ships [6].boom = 1.2f;
				Global.ships [6].accuracy = 20;
				Global.ships [6].canon = 18;
		}

		public void BuyShip ()
		{
				// The price is checked against the stored Score, not scoreadd. With 1200 and
				// Avenger at 1000, 200 is left; with too little, nothing changes.
				if (PlayerPrefs.GetInt ("Score", 0) >= Global.ships [Global.TrainSelect].spent) {
						PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - (int)Global.ships [Global.TrainSelect].spent);
						scoreadd = PlayerPrefs.GetInt ("Score", 0);
						Score.text = scoreadd.ToString ();
						// This flag makes LoadData report the ship as owned, so play and mag then
						// unlock its upgrades.
						PlayerPrefs.SetInt ("store" + Global.TrainSelect, 1);
						play ();
						mag ();
				}
		}

		/// <summary>
		/// Rebuilds the screen for Global.TrainSelect from saved data; only the loop pass whose
		/// index matches the selected ship changes anything.
		/// </summary>
		public void play ()
		{//при вкл игры
				LoadData ();
				for (int i = 0; i < title.Length; i++) {
						if (trainmass [i] == 1) {
								if (i == Global.TrainSelect) {

										for (int s = 0; s < sliders.Length; s++) {
												sliders [s].interactable = true;
										}
										Buy.SetActive (false);
										Play.SetActive (true);
								}
						} else {
								if (i == Global.TrainSelect) {
										for (int s = 0; s < sliders.Length; s++) {
												sliders [s].interactable = false;

										}
										Buy.SetActive (true);
										Play.SetActive (false);
								}
						}
				}
				for (int s = 0; s < sliders.Length; s++) {
						// Setting these values fires ValueChangeCheck through the listeners added
						// in Start.
						sliders [s].value = PlayerPrefs.GetFloat ("Svalue" + Global.TrainSelect + s, 0);
				}

				// An owned ship gets editable sliders and upgrade buttons, with the ship price
				// hidden. An unowned ship has its sliders locked and upgrade prices cleared, and
				// its price is shown.
				if (trainmass [Global.TrainSelect] == 1) {
						spent.enabled = false;
						for (int s = 0; s < sliders.Length; s++) {
								sliders [s].interactable = true;
								buybutton [s].SetActive (true);
						}
				} else {
						for (int s = 0; s < sliders.Length; s++) {
								sliders [s].interactable = false;
								buybutton [s].SetActive (false);
								money [s].text = "";
						}
						spent.enabled = true;
				}
		}

		public void Next ()
		{
				// Called from the Next button, which is hidden on the last ship, so indexTrain
				// stays inside trains.
				indexTrain++;
				buttonPrev.SetActive (true);
				if (indexTrain == trains.Length - 1) {
						buttonNext.SetActive (false);
				}
				
				for (int i = 0; i < trains.Length; i++) {
						trains [i].SetActive (false);
				}

				trains [indexTrain].SetActive (true);
				nameTrain.text = Global.ships [indexTrain].name;
				spent.text = Global.ships [indexTrain].spent.ToString ();
				Health.value = Global.ships [indexTrain].health;
				Speed.value = Global.ships [indexTrain].speed;
				Agility.value = Global.ships [indexTrain].rotationspeed;
				CountGun.value = Global.ships [indexTrain].canon / 2;
				// These are reset here and then set from ownership inside play.
				Play.SetActive (false);
				Buy.SetActive (true);
				// Must be set before mag and play, since both read Global.TrainSelect.
				Global.TrainSelect = indexTrain;
				Debug.Log (Global.TrainSelect);
				mag ();
				play ();
				for (int i = 0; i < sliders.Length; i++) {
						sliders [i].value = PlayerPrefs.GetFloat ("Svalue" + indexTrain + i, 0);
				}
		}

		/// <summary>
		/// Charges cost[i], the price last set by mag or ValueChangeCheck, and saves the level as
		/// the slider's current value plus one, so a slider at 2 saves 3. mag then lifts the slider
		/// to that level and reprices it.
		/// </summary>
		public void buyUP (int i)
		{
				int a = (int)cost [i];
				if (PlayerPrefs.GetInt ("Score", 0) >= a) {
						PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - a);
						PlayerPrefs.SetFloat ("Svalue" + Global.TrainSelect + i, sliders [i].value + 1);
						scoreadd = PlayerPrefs.GetInt ("Score", 0);
						Score.text = scoreadd.ToString ();
						mag ();
						// Once the slider is at its maximum no further level can be bought, so its
						// button is hidden.
						if (sliders [i].value == sliders [i].maxValue) {
								buybutton [i].SetActive (false);
						}
				}

		}

		public void Prev ()
		{
				// The Prev button is hidden at index 0, which keeps indexTrain from going
				// negative.
				indexTrain--;
				buttonNext.SetActive (true);
				if (indexTrain == 0) {
						buttonPrev.SetActive (false);
				}

				for (int i = 0; i < trains.Length; i++) {
						trains [i].SetActive (false);
				}

				
				trains [indexTrain].SetActive (true);
				nameTrain.text = Global.ships [indexTrain].name;
				spent.text = Global.ships [indexTrain].spent.ToString ();
				Health.value = Global.ships [indexTrain].health;
				Speed.value = Global.ships [indexTrain].speed;
				Agility.value = Global.ships [indexTrain].rotationspeed;
				CountGun.value = Global.ships [indexTrain].canon / 2;
				Play.SetActive (false);
				Buy.SetActive (true);
				Global.TrainSelect = indexTrain;
				Debug.Log (Global.TrainSelect);
				// mag runs whenever the unindexed "store" key holds a non-negative value, which
				// includes when the key is absent.
				if (PlayerPrefs.GetInt ("store", 0) >= 0) {
						mag ();
				}
				play ();
				for (int i = 0; i < sliders.Length; i++) {
						sliders [i].value = PlayerPrefs.GetFloat ("Svalue" + Global.TrainSelect + i, 0);
				}

		}

		void Update ()
		{
		}

		void mag ()
		{//управление ползунками
				// Pulls any slider below its saved level back up to that level.
				for (int s = 0; s < sliders.Length; s++) {
						if (sliders [s].value < PlayerPrefs.GetFloat ("Svalue" + Global.TrainSelect + s, 0)) {
								sliders [s].value = PlayerPrefs.GetFloat ("Svalue" + Global.TrainSelect + s, 0);
						}
				}

				for (int s = 0; s < money.Length; s++) {
						float a = 0;
						// The next level costs (saved level + 1) * 150, so level 0 costs 150 and
						// level 2 costs 450.
						int val = (int)PlayerPrefs.GetFloat ("Svalue" + Global.TrainSelect + s, 0) + 1;
						a += val * 150;	
						cost [s] = a;
						// The button is only ever shown here, never hidden; at the maximum it
						// keeps whatever state it had.
						if (sliders [s].value < sliders [s].maxValue)
								buybutton [s].SetActive (true);
						money [s].text = a.ToString ();
				}
		}

		/// <summary>
		/// Reprices after a slider moves; the first loop pushes any slider below its saved level
		/// back up first.
		/// </summary>
		public void ValueChangeCheck ()
		{

				for (int s = 0; s < sliders.Length; s++) {
						if (sliders [s].value < PlayerPrefs.GetFloat ("Svalue" + Global.TrainSelect + s, 0)) {
								sliders [s].value = PlayerPrefs.GetFloat ("Svalue" + Global.TrainSelect + s, 0);
						}
				}

				for (int s = 0; s < money.Length; s++) {
						float a = 0;
						if (sliders [s].value - PlayerPrefs.GetFloat ("Svalue" + Global.TrainSelect + s, 0) != 0) {
								// Sums 150 per level from 1 up to the slider value, not from the
								// saved level, so a value of 3 gives 150 + 300 + 450 = 900.
								for (int i = 1; i <= sliders [s].value; i++) {
										a += i * 150;	
								}
								cost [s] = a;
								// a stays 0 only when the slider value is below 1.
								if (a != 0f) {
										buybutton [s].SetActive (true);
										money [s].text = a.ToString ();
								} else {
										buybutton [s].SetActive (false);
								}
						} else {
								// At the saved level there is nothing to buy, so the price, label
								// and button are cleared.
								cost [s] = 0;
								buybutton [s].SetActive (false);
								money [s].text = "";
						}
				}
		}

}
