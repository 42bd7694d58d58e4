/*
 * Holds a unit's current and maximum health; damage and healing change only the current value.
 */
using UnityEngine;

public class UnitHealth
{
    private int _currentHealth;
    private int _maxHealth;

    public int Health
    {
        get { return _currentHealth; }
        set { _currentHealth = value; }
    }

    public int MaxHealth
    {
        get { return _maxHealth; }
        set { _maxHealth = value; }
    }

    public UnitHealth(int health, int maxHealth)
    {
        _currentHealth = health;
        _maxHealth = maxHealth;
    }

    public void DmgUnit(int dmgAmount)
    {
        // Damage applies only while health is above zero and is not clamped, so 1 hp taking 3
        // gives -2.
        if(_currentHealth > 0)
        {
            _currentHealth -= dmgAmount;
        }
    }

    public void HealUnit(int healAmount)
    {
        // Healing adds first and then caps, so 4 of 5 healed by 3 becomes 7, then 5.
        if (_currentHealth < _maxHealth)
        {
            _currentHealth += healAmount;
        }
        if (_currentHealth > _maxHealth)
        {
            _currentHealth = _maxHealth;
        }
    }

}
