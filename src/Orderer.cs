/*
 * Draws lower enemies on top. onSortTime sorts the list by world y, highest first, then gives each
 * sprite its list index as sortingOrder.
 */
using UnityEngine;
using System.Collections.Generic;
//정렬하면서 인덱스의 의미가 바뀌면 안되니이 struct 을 가지고 있게한다.



public class Orderer : MonoBehaviour {
    public struct EnemyOrder
    {
        public int enemyID;
        public Transform enemyTrans;
        public SpriteRenderer sprite;
    }

    public List<EnemyOrder> enemyOrderList = new List<EnemyOrder>();

    public void onSortTime() {
        sortByDistance();
        for(int i=0; i<enemyOrderList.Count; i++)
        {
           enemyOrderList[i].sprite.sortingOrder = i;
        }
    }

    /// <summary>
    /// y values 3 and 1 sort to orders 0 and 1, so the enemy at y 1 is drawn above. Equal y returns
    /// 0, and List.Sort may swap such entries.
    /// </summary>
    public int compare(EnemyOrder x, EnemyOrder y) {
        if(x.enemyTrans.position.y > y.enemyTrans.position.y){
            return -1;
        }
        if (x.enemyTrans.position.y < y.enemyTrans.position.y){
            return 1;
        }
        return 0;
    }
    public void sortByDistance() {
        enemyOrderList.Sort(compare);
        
    }
}
