/*
 * Holds the player's currency and experience totals and pushes changes to registered observers.
 * Server updates arrive as key/value pairs. The private UpdateCurrency stores each value under its
 * currency type and queues that type. Notify then hands every queued type to every observer and
 * empties the queue. The public overloads run these two steps in that order, and reads go through
 * GetCurrencyTypeValue or the per-currency properties.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Msg;
namespace DataBaseSpace
{
	public class CurrencyData : UI_Interface.ICurrencySubject
	{
		int diamond;
		int glod;
		int sliver;
		int strength;
		int gemEXP;
		int skillEXP;
		int snowseal;
		int desertseal;
		int forestseal;
		int canyonseal;
		int battleseal;
		int deathseal;
		int kaiserseal;
		int tombseal;
		int gemBrilliant;
		int ladderHonor;
		int arenaHonor;
		int armyHonor;
		int playerExp;
        int heroExp;
		/// <summary>
		/// Queue of types changed since the last delivered notify. The same type appears more than
		/// once if it was updated more than once.
		/// </summary>
		List<CurrencyEnum> current_CurrencyEnum = new List<CurrencyEnum>();
		/// <summary>
		/// Updates the currency.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="amount">Amount.</param>
		void UpdateCurrency(int type, int amount)
		{
			// The amount replaces the stored total rather than adding to it. A type outside these
			// cases is neither stored nor queued.
			switch (type)
			{
				case (int)CurrencyEnum.Diamond:
					diamond = amount;
					current_CurrencyEnum.Add(CurrencyEnum.Diamond);
					break;
				case (int)CurrencyEnum.Gold:
					glod = amount;
					current_CurrencyEnum.Add(CurrencyEnum.Gold);
					break;
				case (int)CurrencyEnum.Sliver:
					sliver = amount;
					current_CurrencyEnum.Add(CurrencyEnum.Sliver);
					break;
				case (int)CurrencyEnum.Strength:
					strength = amount;
					current_CurrencyEnum.Add(CurrencyEnum.Strength);
					break;
				case (int)CurrencyEnum.GemExp:
					gemEXP = amount;
					current_CurrencyEnum.Add(CurrencyEnum.GemExp);
					break;
				case (int)CurrencyEnum.SkillExp:
					skillEXP = amount;
					current_CurrencyEnum.Add(CurrencyEnum.SkillExp);
					break;
				case (int)CurrencyEnum.snowseal:
					snowseal = amount;
					current_CurrencyEnum.Add(CurrencyEnum.snowseal);
					break;
				case (int)CurrencyEnum.desertseal:
					desertseal = amount;
					current_CurrencyEnum.Add(CurrencyEnum.desertseal);
					break;
				case (int)CurrencyEnum.forestseal:
					forestseal = amount;
					current_CurrencyEnum.Add(CurrencyEnum.forestseal);
					break;
				case (int)CurrencyEnum.canyonseal:
					canyonseal = amount;
					current_CurrencyEnum.Add(CurrencyEnum.canyonseal);
					break;
				case (int)CurrencyEnum.battleseal:
					battleseal = amount;
					current_CurrencyEnum.Add(CurrencyEnum.battleseal);
					break;
				case (int)CurrencyEnum.deathseal:
					deathseal = amount;
					current_CurrencyEnum.Add(CurrencyEnum.deathseal);
					break;
				case (int)CurrencyEnum.kaiserseal:
					kaiserseal = amount;
					current_CurrencyEnum.Add(CurrencyEnum.kaiserseal);
					break;
				case (int)CurrencyEnum.tombseal:
					tombseal = amount;
					current_CurrencyEnum.Add(CurrencyEnum.tombseal);
					break;
				case (int)CurrencyEnum.GemBrilliant:
					gemBrilliant = amount;
					current_CurrencyEnum.Add(CurrencyEnum.GemBrilliant);
					break;
				case (int)CurrencyEnum.LaddyHonor:
					ladderHonor = amount;
					current_CurrencyEnum.Add(CurrencyEnum.LaddyHonor);
					break;
				case (int)CurrencyEnum.ArenaHonor:
					arenaHonor = amount;
					current_CurrencyEnum.Add(CurrencyEnum.ArenaHonor);
					break;
				case (int)CurrencyEnum.ArmyHonor:
					armyHonor = amount;
					current_CurrencyEnum.Add(CurrencyEnum.ArmyHonor);
					break;
				case (int)CurrencyEnum.PlayerExp:
					playerExp = amount;
					current_CurrencyEnum.Add(CurrencyEnum.PlayerExp);
					break;
                case (int)CurrencyEnum.HeroExp:
                    heroExp = amount;
                    current_CurrencyEnum.Add(CurrencyEnum.HeroExp);
                    break;
			}
		}

		/// <summary>
		/// 局部刷新数值
		/// </summary>
		/// <param name="intMap">Int map.</param>
		public void UpdateCurrency(List<IntMap> intMap)
		{
			// An empty list sends no notification, so anything already queued waits for the next
			// one.
			if (intMap.Count > 0)
			{
                for (int index = 0; index < intMap.Count; index++)
                {
                    // All pairs are stored before the single Notify call, so observers see every
                    // currency changed in this batch.
                    UpdateCurrency(intMap[index].key, intMap[index].value);
                }
				Notify();
			}
		}

        public void UpdateCurrency(Msg.IntMap intMap)
        {
            // The single-pair form stores and notifies at once, even when the type is unknown and
            // nothing was queued.
            UpdateCurrency(intMap.key, intMap.value);
            Notify();
        }

		/// <summary>
		/// Gets the currency type value.
		/// </summary>
		public int GetCurrencyTypeValue(int type)
		{
			// Unknown types return 0, the same as a currency with nothing in it.
			int temCurrencyIndex = 0;
			switch (type)
			{
				case (int)CurrencyEnum.Diamond:
					temCurrencyIndex = Diamond;
					break;
				case (int)CurrencyEnum.Gold:
					temCurrencyIndex = Glod;
					break;
				case (int)CurrencyEnum.Sliver:
					temCurrencyIndex = Sliver;
					break;
				case (int)CurrencyEnum.Strength:
					temCurrencyIndex = Strength;
					break;
				case (int)CurrencyEnum.GemExp:
					temCurrencyIndex = GemEXP;
					break;
				case (int)CurrencyEnum.SkillExp:
					temCurrencyIndex = SkillEXP;
					break;
				case (int)CurrencyEnum.snowseal:
					temCurrencyIndex = Snowseal;
					break;
				case (int)CurrencyEnum.desertseal:
					temCurrencyIndex = Desertseal;
					break;
				case (int)CurrencyEnum.forestseal:
					temCurrencyIndex = Forestseal;
					break;
				case (int)CurrencyEnum.canyonseal:
					temCurrencyIndex = Canyonseal;
					break;
				case (int)CurrencyEnum.battleseal:
					temCurrencyIndex = Battleseal;
					break;
				case (int)CurrencyEnum.deathseal:
					temCurrencyIndex = Deathseal;
					break;
				case (int)CurrencyEnum.kaiserseal:
					temCurrencyIndex = Kaiserseal;
					break;
				case (int)CurrencyEnum.tombseal:
					temCurrencyIndex = Tombseal;
					break;
				case (int)CurrencyEnum.GemBrilliant:
					temCurrencyIndex = GemBrilliant;
					break;
				case (int)CurrencyEnum.LaddyHonor:
					temCurrencyIndex = LadderHonor;
					break;
				case (int)CurrencyEnum.ArenaHonor:
					temCurrencyIndex = ArenaHonor;
					break;
				case (int)CurrencyEnum.ArmyHonor:
					temCurrencyIndex = ArmyHonor;
					break;
				case (int)CurrencyEnum.PlayerExp:
					temCurrencyIndex = playerExp;
					break;
                case (int)CurrencyEnum.HeroExp:
                    temCurrencyIndex = heroExp;
                    break;
			}
			return temCurrencyIndex;
		}

		public int Diamond {
			get {
				return diamond;
			}
		}

		public int Glod {
			get {
				return glod;
			}
		}

		public int Sliver {
			get {
				return sliver;
			}
		}

		public int Strength {
			get {
				return strength;
			}
		}

		public int GemEXP {
			get {
				return gemEXP;
			}
		}

		public int SkillEXP {
			get {
				return skillEXP;
			}
		}

		public int Forestseal {
			get {
				return forestseal;
			}
		}

		public int Desertseal {
			get {
				return desertseal;
			}
		}

		public int Snowseal {
			get {
				return snowseal;
			}
		}

		public int Canyonseal {
			get {
				return canyonseal;
			}
		}

		public int Battleseal {
			get {
				return battleseal;
			}
		}

		public int Deathseal {
			get {
				return deathseal;
			}
		}

		public int Kaiserseal {
			get {
				return kaiserseal;
			}
		}

		public int Tombseal {
			get {
				return tombseal;
			}
		}

		public int GemBrilliant {
			get {
				return gemBrilliant;
			}
		}

		public int LadderHonor {
			get {
				return ladderHonor;
			}
		}

		public int ArenaHonor {
			get {
				return arenaHonor;
			}
		}

		public int ArmyHonor {
			get {
				return armyHonor;
			}
		}

		public int PlayerExp {
			get {
				return playerExp;
			}
		}

        public int HeroExp {
            get {
                return heroExp;
            }
        }

		/// <summary>
		/// The setter replaces the whole observer list, dropping any observers added through Add.
		/// </summary>
		IList<UI_Interface.ICurrencyObserver> _Observers = new List<UI_Interface.ICurrencyObserver>();
		public IList<UI_Interface.ICurrencyObserver> Observers {
			get {
				return _Observers;
			}
			set {
				_Observers = value;
			}
		}

		public void Add(UI_Interface.ICurrencyObserver iCurrencyObserver)
		{
			// Null and already-registered observers are ignored, so each observer is called once
			// per queued entry.
			if (iCurrencyObserver == null) {
				return;
			} else if (Observers.Contains(iCurrencyObserver)) {
				return;
			}
			Observers.Add(iCurrencyObserver);
		}

		public void Remove(UI_Interface.ICurrencyObserver iCurrencyObserver)
		{
			// Removing an observer that was never added does nothing.
			if (iCurrencyObserver == null) {
				return;
			}
			Observers.Remove(iCurrencyObserver);
		}

		public void Notify()
		{
			// With no observers the method returns before clearing the queue. Queued types then
			// build up and are all delivered by the first notify that finds an observer.
			if (Observers.Count <= 0) {
				return;
			}
			for (int num = 0; num < Observers.Count; num++) {
				for (int index2 = 0; index2 < current_CurrencyEnum.Count; index2++) {
					// Calls go observer by observer, each receiving the whole queue in order. For
					// example, Gold then Diamond queued with two observers gives four calls.
					Observers[num].UpdateCurrency(current_CurrencyEnum[index2]);
				}
			}
			// The queue is emptied only after every observer has seen it.
			current_CurrencyEnum.Clear();
		}
	}
	
}
