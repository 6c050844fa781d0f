/*
 * Counts turns. Each goNextTurn increments the turn and advances every subscriber's counter,
 * firing its onTurn when the counter reaches its period. It then reports the new turn to
 * onTurnChange.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class TurnManager : MonoBehaviour
{ 
    [Serializable]
    public struct Subscriber
    {
        public int period;
        internal int currentPeriodCount;

        public UnityEvent onTurn;
    }

    public delegate void OnTurnChange(long currntTurn);
    public OnTurnChange onTurnChange;

    public Subscriber[] subscribers;

    private long turn = 0;

    public void goNextTurn()
    {
        turn++;
        notifyTurnChanged();
    }

    private void notifyTurnChanged()
    {
        for (int i = 0; i < subscribers.Length; i++)
        {
            // Edited through the array index because Subscriber is a struct. With period 3, onTurn
            // fires on turns 3, 6 and 9; a period of 1 or less fires every turn.
            subscribers[i].currentPeriodCount++;
            if (subscribers[i].currentPeriodCount >= subscribers[i].period)
            {
                subscribers[i].onTurn.Invoke();
                subscribers[i].currentPeriodCount = 0;
            }
        }

        if ( onTurnChange != null)
        {
            onTurnChange(turn);
        }
    }

    public long getTurn()
    {
        return turn;
    }
}
