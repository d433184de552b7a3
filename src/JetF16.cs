/*
 * Counts hits and reports true only on the third; later hits return false because the test is
 * equality.
 */
using UnityEngine.UI;
using UnityEngine;

public class JetF16 : MonoBehaviour
{
    private int damage;
    void Start()
    {
        
    }

    public bool DoDamage()
    {
        
        damage++;
        if (damage == 3)
        {
            return true;
        }
        return false;
    }

    void Update()
    {
    }
   

}
