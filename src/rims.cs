/*
 * Drives a shop screen for rims in the same way as the engine screen, but saves unlock flags under
 * "rimsData". Choosing an owned rim stores its index under "rims" rather than a performance value.
 * Start loads cash and any saved flags, then draws slot 0. After that, each browse or purchase
 * refreshes the buttons through UpdateButtons and redraws through Spawn.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;

public class rims : MonoBehaviour
{
    public int[] prices = { 0, 1100, 1300, 1500 };
    public string[] names = { "default", "V4 Turbo", "V6 twin Turbo", "V8 Dual Twin Turbo" };
    /// <summary>
    /// The fixed length of four only holds until a saved array is deserialized in Start, which
    /// replaces it.
    /// </summary>
    public bool[] _lock = new bool[4];
    public GameObject[] selectableRims;
    public Text price;
    public Text cash;
    public Text name;
    public int Cash;
	public int coins = 500;


    /// <summary>
    /// This one index is shared by every method, and it must be valid for prices, names, _lock and
    /// selectableRims.
    /// </summary>
    public int selectedRimsIndex;
    public GameObject right;
    public GameObject left;

    public GameObject select;
    public GameObject buy;
    public GameObject popup;
    private void Start()
    {
        Cash = PlayerPrefs.GetInt("cash");
        cash.text = "" + Cash;
        selectedRimsIndex = 0;
        string s = PlayerPrefs.GetString("rimsData");
        // An empty or missing saved string leaves every rim locked.
        if (!string.IsNullOrEmpty(s))
        {
            BinaryFormatter bf = new BinaryFormatter();
            _lock = bf.DeserializeFromString<bool[]>(s);
        }
        UpdateButtons(selectedRimsIndex);
        Spawn();
     

    }

    public void UpdateButtons(int index)
    {
        Cash = PlayerPrefs.GetInt("cash");
        cash.text = "" + Cash;
        if (_lock[index] == true)
        {
            select.SetActive(true);
            buy.SetActive(false);
            // Once a rim is owned, Spawn shows its price as 0.
            prices[index] = 0;
        }
        if (_lock[index] == false)
        {
            buy.SetActive(true);
            select.SetActive(false);
        }
      

    }

    public void nextVehicle(int step)
    {
        popup.SetActive(false);
        // At the last index, the index wraps to 0 whatever step is.
        if (selectedRimsIndex < selectableRims.Length - 1)
        {
            selectedRimsIndex = selectedRimsIndex + step;
            UpdateButtons(selectedRimsIndex);
            Spawn();
        }
        else
        {
            selectedRimsIndex = 0;
            UpdateButtons(selectedRimsIndex);
            Spawn();
        }
    }

    public void PrevVehicle(int step)
    {
        popup.SetActive(false);
        if (selectedRimsIndex > 0)
        {
            selectedRimsIndex = selectedRimsIndex - step;
            UpdateButtons(selectedRimsIndex);
            Spawn();
        }
        else
        {
            // From index 0, the index wraps to the last rim, for example 3 when there are four
            // models.
            selectedRimsIndex = selectableRims.Length - 1;
            UpdateButtons(selectedRimsIndex);
            Spawn();
        }
    }

    public void SelectVehicle(int index)
    {
        selectedRimsIndex = index;
    }

    public void Spawn()
    {
        price.text = "" + prices[selectedRimsIndex];
        name.text = "" + names[selectedRimsIndex];

        for (int i = 0; i < selectableRims.Length; i++)
        {
            selectableRims[i].SetActive(false);
        }
        selectableRims[selectedRimsIndex].SetActive(true);
    }

    public void MenuSelectedCar()
    {
        if (_lock[selectedRimsIndex] == true)
        {
            // Saves the slot number itself, for example 2 for the third rim.
            PlayerPrefs.SetInt("rims", selectedRimsIndex);
        }
        else
        {
            print("please buy this car bhookay");
        }
    }

    public void BuyCar()
    {
        Cash = PlayerPrefs.GetInt("cash");
        // Compares against the price currently in the array, which is 0 for a rim that is already
        // owned.
        if (Cash >= prices[selectedRimsIndex])
        {
            Cash = Cash - prices[selectedRimsIndex];
            PlayerPrefs.SetInt("cash", Cash);
            price.text = "" + prices[selectedRimsIndex];
            print("the value of cash " + Cash);
            _lock[selectedRimsIndex] = true;
            BinaryFormatter bf = new BinaryFormatter();
            var SerializedString = bf.SerializeToString(_lock);
            print("_Lock[Selected Index]" + _lock[selectedRimsIndex]);
            PlayerPrefs.SetString("rimsData", SerializedString);
            // Runs last, so the Select button only appears after both cash and flags are saved.
            UpdateButtons(selectedRimsIndex);
        }
        else
        {
            popup.SetActive(true);
        }

    }
}
