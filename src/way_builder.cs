/*
 * Builds an apparently endless metro line out of one straight tunnel, one turning tunnel, one
 * station and one oborot piece, moving each ahead of the train once trainFrontRadar passes a
 * marker. Update reads the next segment type from the current line's build sequence at
 * currentStationIndex. calculateNewPositionTunnel places that tunnel just past the station, then
 * calculateStationPosition places the station just past that tunnel and re-rolls its looks. The
 * private flags clearToCalculate and clearToCalculateStation alternate, so each placement runs
 * once per pass even though Update calls both every frame. changeInformator shows the name at
 * specialStationIndex.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class way_builder : MonoBehaviour {

	//Отслеживатель передней части поезда
	public Transform trainFrontRadar;

	public Transform[] pplPositionsStand = new Transform[7];

	/// <summary>
	/// Five passengers whose positions are swapped randomly each time a station is placed after a
	/// straight tunnel; indices 0 to 4 must all be assigned.
	/// </summary>
	public Transform[] standingPpl = new Transform[5];

	/// <summary>
	/// Moved to a fixed offset from the station when the build sequence reaches "oborot"; it is not
	/// repositioned again by this class.
	/// </summary>
	public Transform oborot;

	//Туннель прямой и туннель с поворотом
	public Transform tunnelStreight;
	public Transform tunnelWithTurn;
	/// <summary>
	/// The single station object, reused for every stop by moving it forward along x.
	/// </summary>
	public Transform station;
	//Формы осветителей
	public light_and_sound_station light_oborot;



	/// <summary>
	/// Marker transforms: once trainFrontRadar's x reaches one of them, Update triggers the
	/// matching placement.
	/// </summary>
	public Transform startPositionStrTunnel;
	public Transform startPositionTunnelTurn;
	public Transform startPositionStation;
	private Renderer tunnelStrRend;
	private Renderer tunnelTurnRend;
	public Renderer stationRend;
	/// <summary>
	/// Half-widths along x, taken from world-space renderer bounds in Start, so pieces can be set
	/// centre-to-centre end to end.
	/// </summary>
	private float stationSize;
	private float tunnelStrSize;
	private float tunnelTurnSize;
	private float newPositionX;

	/// <summary>
	/// Texture pools; the Random.Range upper bounds used below (11, 4, 2) are exclusive and match
	/// these sizes, so resizing an array means changing those bounds too.
	/// </summary>
	public Texture[] wallTexture = new Texture[11];
	public Texture[] platformTexture = new Texture[4];
	public Texture[] headerTexture = new Texture[2];

	private int random_selector;


	public stop_ctrl_and_ppl stop_pos;

	public final_result final_script;

	private int[] wasSetPpl = new int[4];

	public TextMesh stationNameText;

	public information_bar inf_text;

	public Control_angar ctrl_angar;

	public continue_message msg_create;

	//Тип последнего туннеля
	private string currentTunnelType;

	/// <summary>
	/// Set only by tunnel placement and read by Update to choose which station placement runs;
	/// while null no station is placed.
	/// </summary>
	public string lastTunnel;

	//Номер станции, от которого будет происходить отсчет строительства
	public int currentStationIndex;

	/// <summary>
	/// Index into the name arrays for the sign and announcement; this class reads it but never
	/// changes it.
	/// </summary>
	public int specialStationIndex;

	/// <summary>
	/// True while the next tunnel may be placed; placing a station sets it back to true.
	/// </summary>
	private bool clearToCalculate = true;
	/// <summary>
	/// True while the next station may be placed; placing a tunnel sets it back to true.
	/// </summary>
	private bool clearToCalculateStation = true;
	private int serviceStIndex;
	private int pplSelectorF;
	private int pplSelectorS;
	public GameObject colonna;
	public GameObject header_lite;
	public GameObject header_full;
	public GameObject wall;
	public GameObject ads_lite;
	public Material columnMaterial;
	public Material headerMaterial;

	private Vector3 lastPplPosition;

	private bool once_;


	//Линия 1
	private string[] firstLineBuild = new string[11];
	//Линия 2
	private string[] secondLineBuild = new string[11];
	//Линия 3
	private string[] thirdLineBuild = new string[11];
	//Линия 4
	private string[] fourLineBuild = new string[11];
	//Линия 5
	private string[] fiveLineBuild = new string[18];

	//Линия 1
	private string[] firstLineNames = new string[11];
	//Линия 2
	private string[] secondLineNames = new string[11];
	//Линия 3
	private string[] thirdLineNames = new string[11];

	private string[] fourLineNames = new string[11];

	private string[] fiveLineNames = new string[18];



	// Use this for initialization
	void Start () {

		// Any value other than "eng", including a missing key, which PlayerPrefs returns as an
		// empty string, selects the Russian names.
		if (PlayerPrefs.GetString ("currentLang") != "eng") {
			firstLineNames [0] = "Северная";
			firstLineNames [1] = "Вишневая";
			firstLineNames [2] = "Музыкальная";
			firstLineNames [3] = "Лесная";
			firstLineNames [4] = "Индустриальная";
			firstLineNames [5] = "Морская";
			firstLineNames [6] = "Абрикосовая";
			firstLineNames [7] = "Солнечная";
			firstLineNames [8] = "Апельсиновая";
			firstLineNames [9] = "Западная (конечная)";
			firstLineNames [10] = "Контрольная точка";
			//Заводская, литейная, авто, камень, река, судоремонт Восточная, Кленовая, электро
			secondLineNames [0] = "Заводская";
			secondLineNames [1] = "Литейная";
			secondLineNames [2] = "Автомобильный завод";
			secondLineNames [3] = "Каменная";
			secondLineNames [4] = "Речная";
			secondLineNames [5] = "Судоремонтный завод";
			secondLineNames [6] = "Восточная";
			secondLineNames [7] = "Кленовая";
			secondLineNames [8] = "Электроцентраль (конечная)";
			secondLineNames [9] = "Контрольная точка";
			//Старый город, сосновый, квартал, яблоня, озерная, пригород, аэропорт
			thirdLineNames [0] = "Старый город";
			thirdLineNames [1] = "Сосновый парк";
			thirdLineNames [2] = "7-й квартал";
			thirdLineNames [3] = "Яблочный сад";
			thirdLineNames [4] = "Озерная";
			thirdLineNames [5] = "Пригород";
			thirdLineNames [6] = "Аэропорт (конечная)";
			thirdLineNames [7] = "Контрольная точка";
			//38 ул, деловой, площадь, мерия, свет, центр, 91 ул, торг, стадион, центральный парк
			fourLineNames [0] = "38-я улица";
			fourLineNames [1] = "Деловой центр";
			fourLineNames [2] = "Городская площадь";
			fourLineNames [3] = "Мэрия";
			fourLineNames [4] = "Светлый проспект";
			fourLineNames [5] = "Центр города";
			fourLineNames [6] = "91-я улица";
			fourLineNames [7] = "Торговый Центр";
			fourLineNames [8] = "Стадион";
			fourLineNames [9] = "Центральный парк (конечная)";
			fourLineNames [10] = "Контрольная точка";
			//Пригород, лесная, березовый, стадион, 91, путепровод, 84, энергетика, музей, библиотека, музейная, парковая, транспорт, лимонная, 51, 50, западная
			fiveLineNames [0] = "Пригород";
			fiveLineNames [1] = "Лесная улица";
			fiveLineNames [2] = "Березовый парк";
			fiveLineNames [3] = "Малый стадион (без остановки)";
			fiveLineNames [4] = "91-я улица";
			fiveLineNames [5] = "Западный путепровод (без остановки)";
			fiveLineNames [6] = "84-я улица";
			fiveLineNames [7] = "Институт Энергетики";
			fiveLineNames [8] = "Музей истории (без остановки)";
			fiveLineNames [9] = "Центральная библиотека";
			fiveLineNames [10] = "Музейная улица (без остановки)";
			fiveLineNames [11] = "Парковая улица";   
			fiveLineNames [12] = "Транспортное управление";
			fiveLineNames [13] = "Лимонная улица (без остановки)";
			fiveLineNames [14] = "51-я/Кленовый проспект";
			fiveLineNames [15] = "50-я улица (без остановки)";
			fiveLineNames [16] = "Западная улица (конечная)";
			fiveLineNames [17] = "Контрольная точка"; 
		} else {
			// Северная, вишневая, музыкальная, лесная, инд, мор, абрикос, солн, апель, запад
			firstLineNames[0] = "Northway";
			firstLineNames[1] = "Flowers Street";
			firstLineNames[2] = "Musikalnaya";
			firstLineNames[3] = "Forest Park";
			firstLineNames[4] = "Industrial Street";
			firstLineNames[5] = "Morskaya";
			firstLineNames[6] = "Abrikosovaya";
			firstLineNames[7] = "Sunshine Street";
			firstLineNames[8] = "Apelsinovaya";
			firstLineNames[9] = "West Street (last station)";
			firstLineNames[10] = "Control point";
			//Заводская, литейная, авто, камень, река, судоремонт Восточная, Кленовая, электро
			secondLineNames [0] = "Zavodskaya";
			secondLineNames [1] = "Liteynaya";
			secondLineNames [2] = "Avtozavod";
			secondLineNames [3] = "Stone Street";
			secondLineNames [4] = "River Street";
			secondLineNames [5] = "Sudoremontniy zavod";
			secondLineNames [6] = "East Street";
			secondLineNames [7] = "Cherry-tree Park";
			secondLineNames [8] = "Power Plant (last station)";
			secondLineNames [9] = "Control point";
			//Старый город, сосновый, квартал, яблоня, озерная, пригород, аэропорт
			thirdLineNames [0] = "Old City";
			thirdLineNames [1] = "Pine Park";
			thirdLineNames [2] = "7th quartal";
			thirdLineNames [3] = "Strawberry Garden";
			thirdLineNames [4] = "Ozernaya";
			thirdLineNames [5] = "Suburb";
			thirdLineNames [6] = "Airport (last station)";
			thirdLineNames [7] = "Control point";
			//38 ул, деловой, площадь, мерия, свет, центр, 91 ул, торг, стадион, центральный парк
			fourLineNames [0] = "38th Street";
			fourLineNames [1] = "Business Center";
			fourLineNames [2] = "City square";
			fourLineNames [3] = "City Hall";
			fourLineNames [4] = "Faille avenue";
			fourLineNames [5] = "Downtown";
			fourLineNames [6] = "91th Street";
			fourLineNames [7] = "Trade Center";
			fourLineNames [8] = "Stadium";
			fourLineNames [9] = "Central Park (last station)";
			fourLineNames [10] = "Control point";
			//Пригород, лесная, березовый, стадион, 91, путепровод, 84, энергетика, музей, библиотека, музейная, парковая, транспорт, лимонная, 51, 50, западная
			fiveLineNames [0] = "Suburban district";
			fiveLineNames [1] = "Forest Street";
			fiveLineNames [2] = "Birch Park";
			fiveLineNames [3] = "Stadium (without stopping)";
			fiveLineNames [4] = "91st Street";
			fiveLineNames [5] = "West Highway (without stopping)";
			fiveLineNames [6] = "87th Street";
			fiveLineNames [7] = "Institute of Energy";
			fiveLineNames [8] = "Museum of history (without stopping)";
			fiveLineNames [9] = "Central Library";
			fiveLineNames [10] = "Museum Street (without stopping)";
			fiveLineNames [11] = "Park Street";   
			fiveLineNames [12] = "Transport Authority";
			fiveLineNames [13] = "Lime Street (without stopping)";
			fiveLineNames [14] = "51st Street";
			fiveLineNames [15] = "49th Street (without stopping)";
			fiveLineNames [16] = "West Street (last station)";
			fiveLineNames [17] = "Control point";  
		}

		//определение того, как будут работать линии дальше

		firstLineBuild[0]="tunnelStr";
		firstLineBuild[1]="tunnelStr";
		firstLineBuild[2]="tunnelTurn";
		firstLineBuild[3]="tunnelStr";
		firstLineBuild[4]="tunnelStr";
		firstLineBuild[5]="tunnelStr";
		firstLineBuild[6]="tunnelStr";
		firstLineBuild[7]="tunnelTurn";
		firstLineBuild[8]="tunnelStr";
		firstLineBuild[9]="oborot";

		secondLineBuild[0]="tunnelStr";
		secondLineBuild[1]="tunnelStr";
		secondLineBuild[2]="tunnelTurn";
		secondLineBuild[3]="tunnelStr";
		secondLineBuild[4]="tunnelTurn";
		secondLineBuild[5]="tunnelStr";
		secondLineBuild[6]="tunnelTurn";
		secondLineBuild[7]="tunnelStr";
		secondLineBuild[8]="oborot";
		


		thirdLineBuild[0]="tunnelStr";
		thirdLineBuild[1]="tunnelTurn";
		thirdLineBuild[2]="tunnelStr";
		thirdLineBuild[3]="tunnelTurn";
		thirdLineBuild[4]="tunnelTurn";
		thirdLineBuild[5]="tunnelTurn";
		thirdLineBuild[6]="oborot";


		fourLineBuild[0]="tunnelStr";
		fourLineBuild[1]="tunnelTurn";
		fourLineBuild[2]="tunnelStr";
		fourLineBuild[3]="tunnelTurn";
		fourLineBuild[4]="tunnelStr";
		fourLineBuild[5]="tunnelTurn";
		fourLineBuild[6]="tunnelTurn";
		fourLineBuild[7]="tunnelStr";
		fourLineBuild[8]="tunnelTurn";
		fourLineBuild[9]="oborot";


		fiveLineBuild[0]="tunnelStr";
		fiveLineBuild[1]="tunnelStr";
		fiveLineBuild[2]="tunnelTurn";
		fiveLineBuild[3]="tunnelStr";
		fiveLineBuild[4]="tunnelStr";
		fiveLineBuild[5]="tunnelStr";
		fiveLineBuild[6]="tunnelStr";
		fiveLineBuild[7]="tunnelStr";
		fiveLineBuild[8]="tunnelTurn";


		fiveLineBuild[9]="tunnelStr";
		fiveLineBuild[10]="tunnelStr";
		fiveLineBuild[11]="tunnelTurn";
		fiveLineBuild[12]="tunnelStr";
		fiveLineBuild[13]="tunnelStr";
		fiveLineBuild[14]="tunnelStr";
		fiveLineBuild[15]="tunnelTurn";
		fiveLineBuild[16]="oborot";

		// Both tunnel transforms must carry a Renderer, or Start throws here.
		tunnelStrRend=tunnelStreight.GetComponent<Renderer>();
		tunnelTurnRend=tunnelWithTurn.GetComponent<Renderer>();

		// Example: a station 300 units wide and a tunnel 200 wide give 150 and 100, so the
		// tunnel's centre ends up 250 minus a small overlap past the station's centre.
		stationSize=stationRend.bounds.size.x/2;
		tunnelStrSize=tunnelStrRend.bounds.size.x/2;
		tunnelTurnSize=tunnelTurnRend.bounds.size.x/2;


		// The station mesh must have at least 27 materials; slots 25, 26 and 6 get a random
		// platform texture and wall textures.
		stationRend.materials[25].mainTexture=platformTexture[Random.Range(0,4)];
		stationRend.materials[26].mainTexture=wallTexture[Random.Range(0,11)];
		stationRend.materials[6].mainTexture=wallTexture[Random.Range(0,11)];
		wall.transform.GetComponent<Renderer>().materials[0].mainTexture=wallTexture[Random.Range(0,11)];
		// columnMaterial and headerMaterial are material assets, so every renderer sharing them
		// changes too.
		columnMaterial.mainTexture=wallTexture[Random.Range(0,11)];
		headerMaterial.mainTexture=headerTexture[Random.Range(0,2)];


		// A lineIndex outside 1 to 5 leaves the sign text unchanged.
		if (ctrl_angar.lineIndex == 1)
			stationNameText.text = firstLineNames [specialStationIndex];
		if (ctrl_angar.lineIndex == 2)
			stationNameText.text = secondLineNames [specialStationIndex];
		if (ctrl_angar.lineIndex == 3)
			stationNameText.text = thirdLineNames [specialStationIndex];
		if (ctrl_angar.lineIndex == 4)
			stationNameText.text = fourLineNames [specialStationIndex];
		if (ctrl_angar.lineIndex == 5)
			stationNameText.text = fiveLineNames [specialStationIndex];

	}

	/// <summary>
	/// Places the segment named by tunnelType, but only while clearToCalculate is true; any other
	/// string does nothing.
	/// </summary>
	void calculateNewPositionTunnel(string tunnelType){
		//если вычисления еще не производились
		if (clearToCalculate) {
			//обработка ситуации, когда нужно сделать поворот
			if (tunnelType == "oborot") {				
				// The oborot branch clears clearToCalculate but does not set
				// clearToCalculateStation, so building stops after this step.
				light_oborot.canOborotAffect = false;

				clearToCalculate = false;

				// The oborot piece is placed at a fixed offset from the current station; the
				// station itself stays where it is.
				oborot.position=new Vector3(station.position.x+294.88f,station.position.y-2.08f,station.position.z-0.25f);
				oborot.rotation=Quaternion.Euler(-90f, 0f, 180f);

				final_script.enabled=true;

				if(ctrl_angar.lineIndex==5)
					currentStationIndex++;

			}
			//если нужно сделать туннель без поворота
			if (tunnelType == "tunnelStr") {
				//смещение туннеля
				newPositionX=Mathf.Abs(station.position.x+stationSize+tunnelStrSize-0.77f);

				// Keeps the tunnel's own height and sets z relative to the station, so the tunnel
				// lines up with it sideways.
				tunnelStreight.position=new Vector3(newPositionX,tunnelStreight.position.y,station.position.z-7.57f);
				//останавливаем дальнейшие вычисления
				clearToCalculate=false;
				//указываем, что номер следующей станции выше
				currentStationIndex++;
				lastTunnel = "tunnelStr";
				// Hands control to calculateStationPosition, which Update calls once the train
				// passes startPositionStrTunnel.
				clearToCalculateStation = true;
			}

			//если нужно создать туннель с поворотом
			if (tunnelType == "tunnelTurn") {
				
				// Same placement as the straight case, using the turning tunnel's half-width; its
				// z is set from the station with a much larger offset.
				newPositionX=Mathf.Abs(station.position.x+stationSize+tunnelTurnSize-0.77f);
				//Смещаем туннель с поворотом
				tunnelWithTurn.position=new Vector3(newPositionX,tunnelWithTurn.position.y,station.position.z-270.02f);
				//тормозим 
				clearToCalculate = false;
				//переключаем номер станции
				currentStationIndex++;
				lastTunnel = "tunnelTurn";
				clearToCalculateStation = true;
			}
		}
	}



	/// <summary>
	/// Writes the line's "next station" announcement and the station sign from specialStationIndex.
	/// The language check matches Start's, so the line title and the names share a language.
	/// updateLastText runs after the text has been set.
	/// </summary>
	public void changeInformator(){
		if (PlayerPrefs.GetString ("currentLang") != "eng") {
			if (ctrl_angar.lineIndex == 1) {
				inf_text.textForm.text = "Цветочная линия. Следующая станция: " + firstLineNames [specialStationIndex];
				stationNameText.text = firstLineNames [specialStationIndex];
			}
			if (ctrl_angar.lineIndex == 2) {
				inf_text.textForm.text = "Западная линия. Следующая станция: " + secondLineNames [specialStationIndex];
				stationNameText.text = secondLineNames [specialStationIndex];
			}
			if (ctrl_angar.lineIndex == 3) {
				inf_text.textForm.text = "Вишневая линия. Следующая станция: " + thirdLineNames [specialStationIndex];
				stationNameText.text = thirdLineNames [specialStationIndex];
			}
			if (ctrl_angar.lineIndex == 4) {
				inf_text.textForm.text = "Центральная линия. Следующая станция: " + fourLineNames [specialStationIndex];
				stationNameText.text = fourLineNames [specialStationIndex];
			}
			if (ctrl_angar.lineIndex == 5) {
				inf_text.textForm.text = "Яблочная линия. Следующая станция: " + fiveLineNames [specialStationIndex];
				stationNameText.text = fiveLineNames [specialStationIndex];
			}
		} else {
			if (ctrl_angar.lineIndex == 1) {
				inf_text.textForm.text = "Blue Line. Next station: " + firstLineNames [specialStationIndex];
				stationNameText.text = firstLineNames [specialStationIndex];
			}
			if (ctrl_angar.lineIndex == 2) {
				inf_text.textForm.text = "Orange Line. Next station: " + secondLineNames [specialStationIndex];
				stationNameText.text = secondLineNames [specialStationIndex];
			}
			if (ctrl_angar.lineIndex == 3) {
				inf_text.textForm.text = "Green Line. Next station: " + thirdLineNames [specialStationIndex];
				stationNameText.text = thirdLineNames [specialStationIndex];
			}
			if (ctrl_angar.lineIndex == 4) {
				inf_text.textForm.text = "Central Line. Next station: " + fourLineNames [specialStationIndex];
				stationNameText.text = fourLineNames [specialStationIndex];
			}
			if (ctrl_angar.lineIndex == 5) {
				inf_text.textForm.text = "Purple Line. Next station: " + fiveLineNames [specialStationIndex];
				stationNameText.text = fiveLineNames [specialStationIndex];
			}
		}
		inf_text.updateLastText ();
	}

	/// <summary>
	/// Places the station just past the tunnel named by afterTunnelType, only while
	/// clearToCalculateStation is true, then re-enables tunnel placement.
	/// </summary>
	void calculateStationPosition(string afterTunnelType){
		if (clearToCalculateStation) {
			//творим только новую станцию
			//если перед ней туннель прямой
			if (afterTunnelType == "tunnelStr") {
				// The mirror of the tunnel step: tunnel centre plus both half-widths, minus a 0.75
				// overlap; y and z are kept.
				newPositionX=tunnelStreight.position.x+stationSize+tunnelStrSize-0.75f;
				station.position=new Vector3(newPositionX,station.position.y,station.position.z);
				// Flipping both flags here makes placements alternate, tunnel then station, with
				// at most one of each per pass.
				clearToCalculateStation = false;
				clearToCalculate = true;

				stationRend.materials[25].mainTexture=platformTexture[Random.Range(0,4)];
				stationRend.materials[26].mainTexture=wallTexture[Random.Range(0,11)];
				stationRend.materials[6].mainTexture=wallTexture[Random.Range(0,11)];

				colonna.transform.GetComponent<Renderer>().materials[0].mainTexture=wallTexture[Random.Range(0,11)];
				wall.transform.GetComponent<Renderer>().materials[0].mainTexture=wallTexture[Random.Range(0,11)];
				header_lite.transform.GetComponent<Renderer>().materials[0].mainTexture=headerTexture[Random.Range(0,2)];
				// header_full takes header_lite's freshly chosen texture, so the two headers
				// always match.
				header_full.transform.GetComponent<Renderer>().materials[0].mainTexture=header_lite.transform.GetComponent<Renderer>().materials[0].mainTexture;

				// Drawn now and used after the shuffle: values 0 to 5, and below 3 shows the
				// columns, an even chance.
				random_selector=Random.Range(0,6);
				// Five swaps of two random passengers; a pair may be the same index, which changes
				// nothing, so positions only ever permute among the five.
				for(int a=0;a<=4;a++){
					pplSelectorF=Random.Range(0,5);
					pplSelectorS=Random.Range(0,5);

					lastPplPosition=standingPpl[pplSelectorF].position;

					standingPpl[pplSelectorF].position=standingPpl[pplSelectorS].position;
					standingPpl[pplSelectorS].position=lastPplPosition;

				}

				if(random_selector<3){
					colonna.SetActive(true);
				}
				else{
					colonna.SetActive(false);
				}

				random_selector=Random.Range(0,6);
				if(random_selector<3){
					header_lite.SetActive(true);
				}
				else{
					header_lite.SetActive(false);
				}

				// Values 0 to 6 and below 2 give a 2-in-7 chance; the wall uses the same odds and
				// the ads 4 in 7.
				random_selector=Random.Range(0,7);
				if(random_selector<2){
					header_full.SetActive(true);
				}
				else{
					header_full.SetActive(false);
				}

				random_selector=Random.Range(0,7);
				if(random_selector<2){
					wall.SetActive(true);
				}
				else{
					wall.SetActive(false);
				}

				random_selector=Random.Range(0,7);
				if(random_selector<4){
					ads_lite.SetActive(true);
				}
				else{
					ads_lite.SetActive(false);
				}


			}

			//если перед ней туннель с поворотом
			if (afterTunnelType == "tunnelTurn") {
				
				// After a turning tunnel the station also takes a z offset from the tunnel and a
				// larger 1.54 overlap. Only its textures are re-rolled here; the props and
				// passengers keep their last state.
				newPositionX=tunnelWithTurn.position.x+stationSize+tunnelTurnSize-1.54f;
				station.position=new Vector3(newPositionX,station.position.y,tunnelWithTurn.position.z-254.87f);
				clearToCalculateStation = false;
				clearToCalculate = true;
				stationRend.materials[25].mainTexture=platformTexture[Random.Range(0,4)];
				stationRend.materials[26].mainTexture=wallTexture[Random.Range(0,11)];
				stationRend.materials[6].mainTexture=wallTexture[Random.Range(0,11)];
			}
		}
	}


	// Update is called once per frame
	void Update () {

		if (ctrl_angar.lineIndex == 5) {
			Debug.LogWarning ("current station index " + currentStationIndex);
			Debug.LogWarning ("station index special" + specialStationIndex);

			// currentStationIndex minus one is compared with the "without stopping" indices of
			// fiveLineNames; matching any one counts as entering such a stop.
			if (currentStationIndex - 1 == 3 || currentStationIndex - 1 == 5 || currentStationIndex - 1 == 8 || currentStationIndex - 1 == 10 || currentStationIndex - 1 == 13 || currentStationIndex - 1 == 15) {
				//Выполнить при въезде на станцию
				if (!once_) {
					once_ = true;
					// On entry stop_pos.process_ is cleared and msg_create.canShow is set once; on
					// leaving, process_ is restored once.
					stop_pos.process_ = false;

					msg_create.canShow = true;
				}
			} else {
				//Выполнить при выезде со станции
				if (once_) {
					once_ = false;
					stop_pos.process_ = true;
				}
			}
		}

		// Runs every frame once the train passes the station marker; the clearToCalculate gate
		// makes only the first call do any work.
		if (trainFrontRadar.position.x >= startPositionStation.position.x) {
			//Устанавливаем позицию туннеля
			switch (ctrl_angar.lineIndex) {
			case 1:				
				calculateNewPositionTunnel (firstLineBuild [currentStationIndex]);
				break;
			case 2:
				calculateNewPositionTunnel (secondLineBuild [currentStationIndex]);
				break;
			case 3:
				calculateNewPositionTunnel (thirdLineBuild [currentStationIndex]);
				break;
			case 4:
				calculateNewPositionTunnel (fourLineBuild [currentStationIndex]);
				break;
			case 5:
				calculateNewPositionTunnel (fiveLineBuild [currentStationIndex]);
				break;
			}
		}

		//Устанавливаем позицию станции 
		if (lastTunnel == "tunnelStr") {
			if (trainFrontRadar.position.x >= startPositionStrTunnel.position.x) {
				calculateStationPosition ("tunnelStr");
			}
		}

		if (lastTunnel == "tunnelTurn") {
			if (trainFrontRadar.position.x >= startPositionTunnelTurn.position.x) {
				calculateStationPosition ("tunnelTurn");
			}
		}

	}



}
