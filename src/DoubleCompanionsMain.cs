/*
 * Doubles the campaign companion limit by replacing the clan tier model on campaign start with a
 * subclass whose limit formula is doubled. Games that are not campaigns are left unchanged.
 */
using System.Collections.Generic;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.SandBox.GameComponents;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;

namespace DoubleCompanions
{
    internal class DoubleCompanionsClanModel : DefaultClanTierModel
    {
        public override int GetCompanionLimitForTier(int clanTier)
        {
            // For example, tier 2 gives (2 + 3) * 2 = 10 companions.
            return (clanTier + 3) * 2;
        }
    }

    internal class DoubleCompanionsMain : MBSubModuleBase
    {
        protected override void OnGameStart(Game game, IGameStarter gameStarterObject)
        {
            base.OnGameStart(game, gameStarterObject);

            if (gameStarterObject is CampaignGameStarter starter)
            {
                ReplaceClanModel(starter);
            }
        }

        private bool ReplaceClanModel(CampaignGameStarter starter)
        {
            // If Models is not an IList, nothing is replaced and the default limit stays.
            if (!(starter.Models is IList<GameModel> models))
            {
                return false;
            }

            for (int i = 0; i < models.Count; i++)
            {
                // The type test also matches subclasses, and only the first match is swapped.
                if (models[i] is DefaultClanTierModel)
                {
                    models[i] = new DoubleCompanionsClanModel();
                    return true;
                }
            }

            return false;
        }
    }
}
