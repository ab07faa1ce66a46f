/*
 * Runs a networked letter hunt. A random word is chosen, each letter is spawned as a Photon scene
 * object at a distinct spawn point, and the word and the letters' view IDs are stored on
 * RPhotonController. Spawn points are the children of this object's first child. The second child
 * is scanned when removing letters or looking one up by view ID. Letters are shown or hidden by
 * view ID, either locally or through a buffered RPC.
 */
using System;
using Photon;
using UnityEngine;

public class MultiplayerTask : PunBehaviour
{
	public GameObject[] LetterPrefab;

	public static MultiplayerTask singleton;

	private PhotonView _photonView;

	private int[] RandomIndexes;

	private int slotToFill;

	public PhotonView PhotonView
	{
		get
		{
			return _photonView;
		}
	}

	/// <summary>
	/// Caches the PhotonView that PhotonviewActiveState sends its RPC through, and publishes this
	/// instance as singleton.
	/// </summary>
	private void Awake()
	{
		_photonView = GetComponent<PhotonView>();
		MultiplayerTask.singleton = this;
	}

	/// <summary>
	/// Marks the scene as loaded on RPhotonController and stops its scene check; the analytics
	/// report is skipped when no analytics instance exists.
	/// </summary>
	private void Start()
	{
		if (AnalyticsHandler_CaltaVo.Instance)
		{
			AnalyticsHandler_CaltaVo.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.MultiPlayer, 10);
		}
		RPhotonController.sceneloaded = true;
		RPhotonController.singleton.StopCheckScene();
	}

	/// <summary>
	/// Picks one word at random from a fixed list; words listed more than once are proportionally
	/// more likely to be drawn.
	/// </summary>
	public static string GenerateFindableString()
	{
		string[] words = new string[]
		{
			"cat",
			"mud",
			"jelly",
			"worms",
			"boats",
			"night",
			"beans",
			"wolf",
			"field",
			"ghost",
			"rat",
			"time",
			"speed",
			"sing",
			"storm",
			"snow",
			"baby",
			"rain",
			"break",
			"white",
			"angel",
			"fire",
			"viral",
			"snail",
			"words",
			"wood",
			"voice",
			"aqua",
			"pearl",
			"miles",
			"hat",
			"cake",
			"trim",
			"golf",
			"notes",
			"world",
			"map",
			"shark",
			"water",
			"apple",
			"socks",
			"fruits",
			"dizzy",
			"tiger",
			"juice",
			"gifts",
			"quit",
			"stone",
			"fox",
			"magic",
			"aware",
			"brain",
			"catch",
			"panda",
			"drove",
			"food",
			"dove",
			"royal",
			"bird",
			"dress",
			"enjoy",
			"queen",
			"force",
			"king",
			"guess",
			"table",
			"group",
			"match",
			"paint",
			"ocean",
			"proce",
			"clock",
			"radio",
			"space",
			"music",
			"wall",
			"skull",
			"funny",
			"super",
			"honey",
			"style",
			"olive",
			"sweet",
			"games",
			"sugar",
			"arrow",
			"puppy",
			"books",
			"train",
			"paper",
			"plane",
			"blocks",
			"car",
			"wings",
			"truck",
			"brush",
			"wheel",
			"tower",
			"toys",
			"blast",
			"Alpha",
			"fresh",
			"store",
			"quest",
			"quiz",
			"pluto",
			"offer",
			"twist",
			"enjoy",
			"smile",
			"cards",
			"wild",
			"suit",
			"round",
			"proof",
			"work",
			"mug",
			"clear",
			"butter",
			"can",
			"view",
			"slice",
			"float",
			"speed",
			"bride",
			"bloom",
			"blush",
			"clue",
			"play",
			"cook",
			"jar",
			"hunt",
			"iron",
			"lion",
			"girl",
			"boy",
			"hero",
			"heel",
			"hell",
			"join",
			"next",
			"slow",
			"show",
			"zone",
			"zero",
			"ring",
			"diary",
			"story",
			"piller",
			"piano",
			"month",
			"heart",
			"seven",
			"world",
			"board",
			"call",
			"phone",
			"merge",
			"center",
			"party",
			"house",
			"anime",
			"north",
			"south",
			"east",
			"west",
			"poles",
			"latin",
			"today",
			"candy",
			"irish",
			"birth",
			"nuts",
			"metal",
			"meat",
			"dance",
			"songs",
			"venus",
			"power",
			"color",
			"cloud",
			"scarf",
			"statue",
			"beach",
			"space",
			"peach",
			"crow",
			"super",
			"man",
			"train",
			"travel",
			"level",
			"teddy",
			"pins",
			"letter",
			"war",
			"sheet",
			"ready",
			"jump",
			"juice",
			"steady",
			"topic",
			"wrap",
			"sauce",
			"crape",
			"track",
			"data",
			"final",
			"sing",
			"crown",
			"bling",
			"price",
			"wings",
			"chest",
			"tunes",
			"hippo",
			"pray",
			"paste",
			"quart",
			"tooth",
			"baker",
			"teeth",
			"curve",
			"hands",
			"flute",
			"eyes",
			"kitty",
			"nose",
			"preety",
			"hairs",
			"nanny",
			"band",
			"stones",
			"text",
			"shore",
			"sleep",
			"pilot",
			"enjoy",
			"satin",
			"table",
			"crane",
			"eagle",
			"hatch",
			"wealth",
			"noble",
			"start",
			"spray",
			"right",
			"lotus",
			"guard",
			"twins",
			"think",
			"frank",
			"image",
			"chick",
			"catch",
			"layer",
			"whale",
			"hazel",
			"graph",
			"logic",
			"onion",
			"bones",
			"salad",
			"score",
			"local",
			"aroma",
			"quiet",
			"ruler",
			"child",
			"king",
			"clone",
			"queen",
			"clean",
			"nerve",
			"angle",
			"shoes",
			"stage",
			"dutch",
			"beast",
			"agent",
			"shine",
			"mount",
			"light",
			"greek",
			"white",
			"arena",
			"drive",
			"coast",
			"spoon",
			"ivory",
			"award",
			"scene",
			"giant",
			"token",
			"shelf",
			"pound",
			"piller",
			"spider",
			"squad"
		};
		// The integer Random.Range excludes its upper bound, so index is between 0 and Length-1.
		int index = UnityEngine.Random.Range(0, words.Length);
		// Clamps index to the last one so the lookup always stays in range.
		index = ((index <= words.Length - 1) ? index : (words.Length - 1));
		return words[index];
	}

	private void GetRandomIDs()
	{
		// Draws a spawn-point index and retries by recursion if an earlier slot already holds it,
		// so the filled slots hold distinct indexes. Filling every slot needs at least as many
		// spawn points as slots. For a three-letter word, slots 0, 1 and 2 are filled in turn.
		int spawnIndex = UnityEngine.Random.Range(0, transform.GetChild(0).childCount);
		for (int i = 0; i < slotToFill; i++)
		{
			if (spawnIndex == RandomIndexes[i])
			{
				GetRandomIDs();
				return;
			}
		}
		// slotToFill stops at the last slot.
		RandomIndexes[slotToFill] = spawnIndex;
		if (slotToFill < RandomIndexes.Length - 1)
		{
			slotToFill++;
			GetRandomIDs();
		}
	}

	public void ResetLocalStringData()
	{
		// Sets the local progress to one asterisk per letter of the current word, so CAT gives
		// ***, and creates a view ID array of zeros of the same length.
		string mask = string.Empty;
		for (int i = 0; i < RPhotonController.singleton.FindableWord.Length; i++)
		{
			mask += "*";
		}
		RPhotonController.singleton.LocalWordString = mask;
		RPhotonController.singleton.LocalWordID = new int[mask.Length];
	}

	public string GenerateWordAndLetters()
	{
		string word = GenerateFindableString();
		// Uppercasing comes before spawning because each character is also the prefab name
		// instantiated for that letter, so CAT spawns C, A and T.
		word = word.ToUpper();
		// slotToFill must be reset and RandomIndexes sized to the word before GetRandomIDs runs,
		// since it fills slots from slotToFill to the end of the array.
		slotToFill = 0;
		RandomIndexes = new int[word.Length];
		GetRandomIDs();
		int[] letterViewIds = new int[word.Length];
		for (int i = 0; i < word.Length; i++)
		{
			Vector3 position = transform.GetChild(0).GetChild(RandomIndexes[i]).position;
			GameObject letter = PhotonNetwork.InstantiateSceneObject(word[i].ToString(), position, Quaternion.identity, 0, null);
			// letterViewIds[i] holds the view ID of the letter at word[i], so the two stay parallel.
			letterViewIds[i] = letter.GetComponent<PhotonView>().viewID;
			letter.name = word[i].ToString();
		}
		RPhotonController.singleton.FindableWord = word;
		RPhotonController.singleton.FindableWordID = letterViewIds;
		return word;
	}

	public void DestroyNetworkLetters()
	{
		RemoveLetters();
	}

	public void ResetExitedPlayerCharacter(string gotchars, int[] ids, PhotonPlayer exitedplayer)
	{
		// Reactivates locally each letter whose position in gotchars is not an asterisk, using the
		// view ID at the same index of ids. For example, C*T with ids 5, 6, 7 shows views 5 and 7
		// again.
		for (int i = 0; i < gotchars.Length; i++)
		{
			if (gotchars[i] != '*')
			{
				ChangeActiveState(true, ids[i]);
			}
		}
	}

	public void PhotonviewActiveState(bool isActive, int id)
	{
		// AllBuffered runs ChangeActiveState on every client and keeps the call so that players
		// joining later apply it too.
		_photonView.RPC("ChangeActiveState", PhotonTargets.AllBuffered, isActive, id);
	}

	[PunRPC]
	private void ChangeActiveState(bool isActive, int id)
	{
		// A view ID with no matching PhotonView is ignored.
		PhotonView photonView = global::PhotonView.Find(id);
		if (photonView != null)
		{
			photonView.gameObject.SetActive(isActive);
		}
	}

	public void RemoveLetters()
	{
		// Destroys each child of the second child through Photon so the removal reaches all
		// clients.
		for (int i = 0; i < transform.GetChild(1).childCount; i++)
		{
			PhotonNetwork.Destroy(transform.GetChild(1).GetChild(i).gameObject);
		}
	}

	public bool FindLetterInScene(int viewid)
	{
		bool result = false;
		// Returns true at the first child of the second child whose PhotonView ID matches. Each
		// child must carry a PhotonView, and having no children gives false.
		for (int i = 0; i < transform.GetChild(1).childCount; i++)
		{
			if (transform.GetChild(1).GetChild(i).GetComponent<PhotonView>().viewID == viewid)
			{
				result = true;
				break;
			}
		}
		return result;
	}
}
