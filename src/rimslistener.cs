using UnityEngine;

public class rimslistener : MonoBehaviour
{
    public TiresSelection[] tireselection;

    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }
    public void next()
    {
        // Both buttons forward only to the first entry, so the array needs at least one element.
        tireselection[0].TireSelection();
    }

    public void Prev()
    {
        tireselection[0].TireSelectionPrev();
    }
}
