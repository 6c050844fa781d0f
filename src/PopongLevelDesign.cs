/*
 * Returns the StageFactor at the selected stage brand index, or logs an error and returns the
 * first entry when the index is past the end.
 */
using UnityEngine;

public class PopongLevelDesign : MonoBehaviour
{
    [SerializeField]
    private StageFactor[] stageFactor;

    public StageFactor getThisStageFactor()
    {
        int selectedStageBrand = PrefManager.instance.getIntValue("selectedStageBrand");
        if (selectedStageBrand < stageFactor.Length)
            return stageFactor[selectedStageBrand];
        Debug.LogError("out of index on stage level design");
        return stageFactor[0];
    }
}
