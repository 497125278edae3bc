// Stands in for the game's TaleWorlds assemblies: what the module uses, and a start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.SandBox.GameComponents;
using TaleWorlds.Core;

namespace TaleWorlds.Core
{
    public class Game
    {
    }

    public abstract class GameModel
    {
    }

    public interface IGameStarter
    {
        IEnumerable<GameModel> Models { get; }
    }
}

namespace TaleWorlds.CampaignSystem
{
    public class CampaignGameStarter : IGameStarter
    {
        // An array is an IList<GameModel>.
        public IEnumerable<GameModel> Models { get; } = new GameModel[] { new DefaultClanTierModel() };
    }
}

namespace TaleWorlds.CampaignSystem.SandBox.GameComponents
{
    public class DefaultClanTierModel : GameModel
    {
        public virtual int GetCompanionLimitForTier(int clanTier)
        {
            return clanTier + 3;
        }
    }
}

namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        protected internal virtual void OnGameStart(Game game, IGameStarter gameStarterObject)
        {
        }

        // Runs the module that SubModule.xml names in a campaign.
        static void Main()
        {
            // Unlike the game's MBSubModuleBase, which has no Main, this stub acts as the
            // launcher: it calls OnGameStart once, then prints tiers 0 to 6 from the first
            // DefaultClanTierModel left in Models.
            var subModule = XDocument.Load("SubModule.xml").Descendants("SubModule").First();
            var module = (MBSubModuleBase)Activator.CreateInstanceFrom(
                "bin/Win64_Shipping_Client/" + subModule.Element("DLLName").Attribute("value").Value,
                subModule.Element("SubModuleClassType").Attribute("value").Value).Unwrap();
            var starter = new CampaignGameStarter();
            module.OnGameStart(new Game(), starter);
            var model = starter.Models.OfType<DefaultClanTierModel>().First();
            for (int tier = 0; tier <= 6; tier++)
            {
                Console.WriteLine($"Clan tier {tier}: {model.GetCompanionLimitForTier(tier)} companions");
            }
        }
    }
}
