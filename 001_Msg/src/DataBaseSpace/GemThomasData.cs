/*
 * Caches the player's Thomas gem count from server messages. Init stores the first count and sets
 * IsInit. Update only replaces the count.
 */
using Foundation.Tasks;
using Msg;
using ProtoBuf;
using UI;
using UnityEngine;

namespace DataBaseSpace
{
    public class GemThomasData
    {
        private int thomasNum=0;
        private bool isinit = false;

        public GemThomasData() {
                   
        }
        public bool IsInit { get { return isinit; } }

        public int ThomasNum { get { return thomasNum; } }

        public void Init(SC_GemThomasInfo data) {
            isinit = true;
            thomasNum = data.thomasNum;
        }
        public void Update(SC_GemThomas data) {
            thomasNum = data.thomasNum;
        }
    }
}
