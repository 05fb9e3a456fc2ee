/*
 * Runs a vehicle showroom where the selected index picks a prefab to spawn, its price, name and
 * spec text from parallel arrays, and an unlock flag. Cash lives in PlayerPrefs under "cash" and
 * is reread before display or purchase. The unlock table is saved as Base64 binary-formatted text
 * under "Player Data" and restored in Start. Navigation and purchase handlers call UpdateButtons,
 * and then Spawn to replace the controllable car.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class CarSpawner : MonoBehaviour
{
  /// <summary>
  /// Index order must match prices, names, the spec arrays and _lock, which all hold ten entries,
  /// so more than ten vehicles would index past them.
  /// </summary>
  public RCC_CarControllerV3[] selectableVehicles;
    public Text price;
    public Text cash;
    public Text name;
    public Text enginespec;
    public Text gearspec;
    public Text speedspec;
    public int Cash;
  public  int selectedCarIndex;
   public int selectedBehaviorIndex;
    public Transform spawner;
   public GameObject right, left, select, buy, popup,garagbtn;
   /// <summary>
   /// True marks an owned vehicle; all start false, so even index 0 must be bought, though at price
   /// 0.
   /// </summary>
   public bool[] _lock = new bool[10];
   public int[] prices = new int[] { 0, 50000, 60000, 70000, 80000, 90000, 100000, 110000, 120000, 130000 };
    public string[] names = new string[] {"", "Jeep CJ-5", "Toyota Hilux", "Toyota FJ-40", "Mitsubishi Pajero", "","","", "", ""};
    public string[] specengine = new string[] { "", "Jeep CJ-5", "Toyota Hilux", "Toyota FJ-40", "Mitsubishi Pajero", "", "", "", "", "" };
    public string[] specgear = new string[] { "", "Jeep CJ-5", "Toyota Hilux", "Toyota FJ-40", "Mitsubishi Pajero", "", "", "", "", "" };
    public string[] specspeed = new string[] { "", "Jeep CJ-5", "Toyota Hilux", "Toyota FJ-40", "Mitsubishi Pajero", "", "", "", "", "" };


    public int coins=500;

    /// <summary>
    /// Only the type name of bool[] resolves; any other type named in the saved data throws
    /// SerializationException.
    /// </summary>
    sealed class LockTableBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(bool[]).FullName)
                return typeof(bool[]);
            throw new SerializationException("Unexpected type in saved data: " + typeName);
        }
    }

    void Start()
    {
        Cash = PlayerPrefs.GetInt("cash");
        // Writes back the value just read, which is 0 when the key is absent, so the key exists
        // afterwards.
        PlayerPrefs.SetInt("cash", Cash);

        cash.text = "" + Cash;
        selectedCarIndex = 0;

      

        string data = PlayerPrefs.GetString("Player Data");
        if (!string.IsNullOrEmpty(data))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new LockTableBinder();
            _lock = bf.DeserializeFromString<bool[]>(data);
        }
        UpdateButtons(selectedCarIndex);
        Spawn();
    }
    void Update()
    {
        // Rereads every frame so cash changed elsewhere through PlayerPrefs shows without any
        // callback.
        Cash = PlayerPrefs.GetInt("cash");

        cash.text = "" + Cash;

    }

    public void UpdateButtons(int index)
    {
        Cash = PlayerPrefs.GetInt("cash");

        cash.text = ""+ Cash;


        if (_lock[index])
        {
            select.SetActive(true);
            buy.SetActive(false);
            garagbtn.SetActive(true);
            // Zeroing the price once owned makes Spawn show 0 for that vehicle for as long as this
            // component lives.
            prices[index] = 0;
            
        }
        if (!_lock[index])
        {

            buy.SetActive(true);
            select.SetActive(false);
            garagbtn.SetActive(false);

        }


    }
    

    public void nextVehicle(int step)
    {
        popup.SetActive(false);

        // Wraps around: with ten vehicles and step 1, index 9 goes to 0 instead of 10.
        if (selectedCarIndex < selectableVehicles.Length - 1)
        {
            selectedCarIndex += step;


            UpdateButtons(selectedCarIndex);

            Spawn();
        }

        else
        {

            selectedCarIndex = 0;

            UpdateButtons(selectedCarIndex);
            Spawn();
        }
    }

    public void PrevVehicle(int step)
    {

        popup.SetActive(false);
        // At index 0 the selection wraps to the last vehicle.
        if (selectedCarIndex > 0)
        {
            selectedCarIndex -= step;

            UpdateButtons(selectedCarIndex);

            Spawn();
        }
        else
        {
            selectedCarIndex = selectableVehicles.Length -1;
            UpdateButtons(selectedCarIndex);
            Spawn();
        }
    }

    public void SelectVehicle(int index)
    {
        selectedCarIndex = index;


    }


    public void Spawn()
    {

        price.text = "" + prices[selectedCarIndex];

        name.text = "" + names[selectedCarIndex];

        enginespec.text = "" + specengine[selectedCarIndex]+" CC";

        gearspec.text = "" + specgear[selectedCarIndex]+ " speed";

        speedspec.text = "" + specspeed[selectedCarIndex]+ " KM/H";


        RCC_CarControllerV3[] activeVehicles = FindObjectsOfType<RCC_CarControllerV3>();

        Vector3 spawnPos = new Vector3();
        Quaternion spawnRot = new Quaternion();

        // The first vehicle with canControl set supplies position and rotation, so the new car
        // appears where the current player car is.
        if (activeVehicles != null && activeVehicles.Length > 0)
        {
            foreach (RCC_CarControllerV3 vehicle in activeVehicles)
            {
                if (vehicle.canControl)
                {
                    spawnPos = vehicle.transform.position;
                    spawnRot = vehicle.transform.rotation;

                    break;
                }
            }
        }

        // With no controllable car found the position stays zero, and the spawner transform is
        // used only if an RCC_Camera exists; otherwise the car spawns near the origin.
        if (spawnPos == Vector3.zero && FindObjectOfType<RCC_Camera>())
        {
            spawnPos = spawner.transform.position;
            spawnRot = spawner.transform.rotation;
        }

        spawnRot.x = 0f;
        spawnRot.z = 0f;

        //Removing active players first.
        for (int i = 0; i < activeVehicles.Length; i++)
        {
            // Its transform was already copied; the new car is placed one unit above that point
            // and marked controllable, so the next Spawn replaces it.
            if (activeVehicles[i].canControl)
                Destroy(activeVehicles[i].gameObject);
        }

        GameObject spawnedCar = (GameObject)Instantiate(selectableVehicles[selectedCarIndex].gameObject, spawnPos + Vector3.up, spawnRot);
        spawnedCar.GetComponent<RCC_CarControllerV3>().canControl = true;

        // Hands the new car to the camera so it follows the replacement instead of the destroyed
        // one.
        if (FindObjectOfType<RCC_Camera>())
        {
            FindObjectOfType<RCC_Camera>().SetPlayerCar(spawnedCar);
        }
    }

    public void MenuSelectedCar()
    {
        // Only owned vehicles are passed on; the index is stored under "menuSelectedCar" before
        // scene 2 loads.
        if (_lock[selectedCarIndex])
        {
            PlayerPrefs.SetInt("menuSelectedCar", selectedCarIndex);
            SceneManager.LoadScene(2);
        }
        else
        {
            print("please buy this car bhookay");
        }

    }



    public void BuyCar()
    {
        Cash = PlayerPrefs.GetInt("cash");

        // Example: with 60000 cash and price 50000 the purchase leaves 10000; with less cash only
        // the popup appears and nothing is saved.
        if (Cash >= prices[selectedCarIndex])
        {
            Cash = Cash - prices[selectedCarIndex];

            PlayerPrefs.SetInt("cash", Cash);

            price.text = "" + prices[selectedCarIndex];

            print("the value of cash " + Cash);



            _lock[selectedCarIndex] = true;




            // The whole unlock table is serialized, not just the new entry, so Start restores
            // every purchase from this one string.
            BinaryFormatter bf = new BinaryFormatter();
            string convertdata = bf.SerializeToString<bool[]>(_lock);

               print("_Lock[Selected Index]" +_lock[selectedCarIndex]);


                PlayerPrefs.SetString("Player Data", convertdata);

            UpdateButtons(selectedCarIndex);
        }
        else
        {
            popup.SetActive(true);
        }
    }

    public void rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dragracer");
    }
    public void moregames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games%20Studio&hl=en");
    }
    public void share()
    {
        SocialNetworks.ShareURL("Drag Race World", "https://play.google.com/store/apps/details?id=com.example.dragracer");
    }


    public void quityes()
    {
        Application.Quit();

    }

}
