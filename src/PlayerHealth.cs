using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public UnitHealth Health = new UnitHealth(5, 5);

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void TakeDamage(int dmg)
    {
        Health.DmgUnit(dmg);
        Debug.Log(gameObject.name + " has " + Health.Health + " hp.");

        // Only an exact zero destroys the player; damage above the remaining health leaves a
        // negative value.
        if (Health.Health == 0)
        {
            // Destroy is deferred to the end of the frame, so the log below still runs.
            Destroy(gameObject);
            Debug.Log("You Have Died");
        }
    }

    public void Heal(int heal)
    {
        Health.HealUnit(heal);
        Debug.Log(gameObject.name + " has " + Health.Health + " hp.");
    }

}
