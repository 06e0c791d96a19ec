/*
 * Rescales a platform's points by how near the player lands to its centre along x.
 */
using UnityEngine;

[System.Serializable]
public class PlatformPoints : MonoBehaviour
{

    public int points = 100;
    
    private bool isActive = true;
    
    public virtual void OnCollisionEnter( Collision collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            ContactPoint contact = collision.contacts[0];                    
                                       
            var dis = Vector3.Distance(new Vector3(collision.gameObject.transform.position.x, 0, 0), new Vector3(gameObject.transform.position.x, 0, 0));
            // Turns the x distance into a percent of the half-width, then maps it to 10 at the
            // centre and 0 at the edge. With 100 points, extents 2 and dis 1: 50% becomes
            // (50-100)*-1/10 = 5, giving 500. The int cast truncates the result.
            points = (int)(points * (((dis / renderer.bounds.extents.x * 100)-100)* -1 / 10));
            
            if(isActive)
            {
                isActive = false;
    
                GameObject guiPoints = GameObject.Find("GUI_Points");
                
                if(guiPoints != null)
                {
                }
            }
        }
    }
}
