using UnityEngine;

/// <summary>
/// The game play logic.
/// </summary>
public class OneHundredPrisonersScript : MonoBehaviour {//our main game loop
    public GameObject prisonerObject;

    /// <summary>
    /// Taken from PrisonerScript.N, because the collector's count is compared against that value.
    /// </summary>
    int N = PrisonerScript.N;//number of prisoners
	private GameObject theLightSwitchObject;
	private GameObject theCellDoorObject;
	private GameObject theFadeEffectObject;
	private GameObject theResultsScreen;

	private GameObject[] prisoners;
    private int trials = 1;
    /// <summary>
    /// Only min is given a start value; sum and max start at zero. min starts at int.MaxValue so
    /// the first finished game always sets it.
    /// </summary>
    private int sum, max, min = int.MaxValue;

    bool[] visited;
    int day;

    bool everyPrisonerHasVisited = false;

    public int visitedCount;

    bool gameFinished = false;
    bool playersTurn = false;
    //Once the player has visited and flipped the light off, they should not be able to end
    //their turn right away. We need to let them move away from the cell. Then once they exit
    //their cell again, their turn can be ended.
    bool playerCanEndTurn = false;

    bool automatePlayersTurns = false;

	float timer; //used to wait in between events. (So you can see the door close behind you before the next prisoner opens it.)
	float minimumTimeBetweenTurns = 3;

	void Awake () {
		//We need access to the light switch so we can check its state, set the state, and activate toggling.
		theLightSwitchObject = GameObject.FindGameObjectWithTag ("TheLightSwitch");
		if (!theLightSwitchObject) {
			Debug.LogError("OneHundredPrisonersScript:: Cannot find TheLightSwitch!");
		}

		//Find the cell door, so we can have it respond to player's actions.
		theCellDoorObject = GameObject.FindGameObjectWithTag ("TheCellDoor");
		if (!theCellDoorObject) {
			Debug.LogError("OneHundredPrisonersScript:: Cannot find TheCellDoor!");
		}

		//Find the fade effect, so we can close our eyes!
		theFadeEffectObject = GameObject.FindGameObjectWithTag ("TheFadeEffect");
		if (!theFadeEffectObject) {
			Debug.LogError("OneHundredPrisonersScript:: Cannot find TheFadeEffect!");
		}

		//Find the results screen, so we can show the results at the end.
		theResultsScreen = GameObject.FindGameObjectWithTag ("TheResultsScreen");
		if (!theResultsScreen) {
			Debug.LogError("OneHundredPrisonersScript:: Cannot find TheResultsScreen!");
		}
	}


    void Start()
    {
        prisoners = new GameObject[N];

        //Instantiate Prisoner Objects.
        for (int i = 0; i < N; i++)
        {
            // Prisoner 0 is always the player and also the collector, because init makes index 0
            // the collector.
            prisoners[i] = Instantiate(prisonerObject) as GameObject;
        }

        visited = new bool[N];
        
        //Set pre-game light state > OFF
        theLightSwitchObject.GetComponent<TheLightSwitchScript>().setLightState(false);

        //Initialize each prisoner once.
        for (int i = 0; i < N; i++){
			prisoners[i].GetComponent<PrisonerScript>().init(i);

		}

        //Setup for first turn.
		timer = minimumTimeBetweenTurns;//start with a nice long timer, so game has time to load.
	}
	
	void Update()
    {
        ////////////////////
        //Prisoner's Turn
        ////////////////////

		if (!playersTurn) {
			timer-=Time.deltaTime;
			if(timer < 0){//wait at least this many seconds between prisoner visits, so you can have time to watch the cell doors close behind you
				
				//Pick a prisoner and register as visited.
				int p = Random.Range(0, N);//pick random prisoner
				// Only the summary reads this visited record; whether a win is possible is decided
				// by the collector's count.
				visited[p] = true;//mark prisoner as visited
				
				//Have the prisoner visit and evaluate response.
				everyPrisonerHasVisited |= prisoners[p].GetComponent<PrisonerScript>().visit(day++);
				
				
				// The visit for the player's prisoner has already run here, so the collector logic
				// has already changed the light before the player acts.
				if (p == 0) {//it's your turn!
					Debug.Log ("****Player's Turn****");
					playersTurn = true;
						
					//Go dark.
					theFadeEffectObject.GetComponent<FadeInOutScript>().fadeIn();


					if (everyPrisonerHasVisited) {
						//tell the warden we've been here!
						Debug.Log ("Hint: All prisoners have visited, better tell the warden.");

					}
				}
			}
		}
		////////////////////
		//Player's Turn
		////////////////////
		else{//It's the player's turn.

				//If fading to black has finished, then open the door.
				if(theFadeEffectObject.GetComponent<FadeInOutScript>().isFinishedFading()){
					// Runs every frame of the player's turn, but openDoor does nothing once the
					// door is already open.
					theCellDoorObject.GetComponent<CellDoorScript>().openDoor();
				}

            // This recount happens every frame of the player's turn. 0 to 99 prisoners can be
            // counted, because the collector never sets shouldBeCounted.
            visitedCount = 0;
            for (int i = 0; i < N; i++) {
                if (prisoners[i].GetComponent<PrisonerScript>().shouldBeCounted)
                {
                    visitedCount++;
                }
            }

            // In automated mode a finished game leaves playersTurn true, so no further prisoners
            // visit.
            if (automatePlayersTurns && !gameFinished)
            {
                //Simulate player actions.
                if (everyPrisonerHasVisited)
                {
                    Debug.Log("Automated Player:: All prisoners have visited, better tell the warden.");
                    tellWarden();
                    summarizeResults();
                    gameFinished = true;

                }
                else
                {
                    playersTurn = false;//end your turn
                }
            }
            else
            {
                if (Input.GetKeyDown(KeyCode.E))
                {
                    tryToEndPlayersTurn();
                }

                // Telling the warden does not end the turn or finish the game, so T can be pressed
                // repeatedly and each press adds another trial to the statistics.
                if (Input.GetKeyDown(KeyCode.T))
                {//user has pressed the tell warden button.
                    tellWarden();
                    summarizeResults();
                }
            }
			
		}
	}

    public void tellWarden(){

		// The verdict rests on the collector's count reaching N, not on the visited array.
		if (everyPrisonerHasVisited) {
			Debug.Log ("Warden: Every prisoner has visited, so you can go free.");
			theResultsScreen.GetComponent<ResultsScreenScript>().setString("Warden: Every prisoner has visited, so you can go free. [GAME FINISHED]");
			theResultsScreen.GetComponent<ResultsScreenScript>().showResults();
		} else {
			Debug.Log ("Warden: I've got some bad news, inmate. Your count is wrong. You are all going to be executed immediately.");
			theResultsScreen.GetComponent<ResultsScreenScript>().setString("Warden: I've got some bad news, inmate. Your count is wrong. You are all going to be executed immediately. [GAME FINISHED]");
			theResultsScreen.GetComponent<ResultsScreenScript>().showResults();
		}
        
    }

    private void summarizeResults(){
        for (int p = 0; p < N; p++)
        {
            if (!visited[p])
            {
                Debug.Log("OneHundredPrisoners:: Oh no, wrong answer!  Everyone is executed!");
            }
        }

        // sum / trials uses integer division, so the average is truncated. For example, 10950 days
        // over one trial gives 30 years.
        sum += day;
        if (day > max) max = day;
        if (day < min) min = day;
        Debug.Log(trials + " trials: " + min + " days min, " + max + " days max, " + sum / trials + " days average (" + sum / trials / 365 + " years)");
        trials++;

    }

    /// <summary>
    /// Tries to end the player's turn.  A successful end to the player's turn depends on 
    /// first being able to flip the light switch, then being able to walk back outside your cell.
    /// </summary>
    public void tryToEndPlayersTurn()
    {

        // Both conditions are needed. playerCanEndTurn is set by a trigger inside the cell, so
        // walking out without having been inside does nothing.
        if (playersTurn && playerCanEndTurn)
        {
            Debug.Log("---->Player's turn ended by cell trigger...");

            playersTurn = false;
            // Cleared here so the next turn again requires a visit inside the cell.
            playerCanEndTurn = false;

            //Close the door behind the player.
            theCellDoorObject.GetComponent<CellDoorScript>().closeDoor();

            //Let there be light again!
            theFadeEffectObject.GetComponent<FadeInOutScript>().fadeOut();


            //Reset the timer to the minimum time between turns, so the door can close before anything else happens.
            timer = minimumTimeBetweenTurns;

        }
        else
        {
            Debug.Log("--->Player tried to end turn, but is not allowed to yet...");
        }
    }

    /// <summary>
    /// Allows the player to end their turn.
    /// </summary>
    public void allowPlayerToEndTurn(){
        Debug.Log("Player can end turn now...");
        playerCanEndTurn =true;
    }

	public int getDayNumber(){
		return day;
	}

    //Trial and error to demonstrate success.
    private void runTest()
    {
        Debug.Log("OneHundredPrisoners:: Running Test! Random seed is " + Random.seed);
        // This loop ends only on a day when the collector visits and the count is complete, and it
        // runs within one frame.
        while (true) {

            //Prisoner's Turn
            int p = Random.Range(0, N);

            visited[p] = true;

            everyPrisonerHasVisited |= prisoners[p].GetComponent<PrisonerScript>().visit(day++);

            //Player's Turn
            if (p == 0)
            {
                Debug.Log("Player's turn:");

                if (everyPrisonerHasVisited)
                {
                    //tell the warden we've been here!
                    Debug.Log("All prisoners have visited, better tell the warden.");
                    tellWarden();
                    break;

                }
                else
                {//complain about the wardens bad math!
                    Debug.Log("Some prisoners haven't visited. Let's keep this train a movin'");

                }
            }

        }


        summarizeResults();
            
    }
}
