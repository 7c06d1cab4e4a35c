// Part of the DOTween replacement (DG.Tweening): the curves of the Ease members, from their formulas.
using System;

namespace DG.Tweening
{
    internal static class EaseCurve
    {
        private const double Back = 1.70158;
        private const double InOutBackOvershoot = Back * 1.525;

        /// <summary>
        /// The eased progress at t (0 to 1); 0 at 0 and 1 at 1, Back eases leave that range between.
        /// </summary>
        public static float Evaluate(Ease ease, float t)
        {
            double x = t;
            switch (ease)
            {
                case Ease.InSine:
                    return (float)(1 - Math.Cos(x * Math.PI / 2));
                case Ease.OutSine:
                    return (float)Math.Sin(x * Math.PI / 2);
                case Ease.InOutSine:
                    return (float)(-(Math.Cos(Math.PI * x) - 1) / 2);
                case Ease.InCirc:
                    return (float)(1 - Math.Sqrt(1 - x * x));
                case Ease.InBack:
                    return (float)((Back + 1) * x * x * x - Back * x * x);
                case Ease.InOutBack:
                    if (x < 0.5)
                    {
                        return (float)(Math.Pow(2 * x, 2) * ((InOutBackOvershoot + 1) * 2 * x - InOutBackOvershoot) / 2);
                    }
                    return (float)((Math.Pow(2 * x - 2, 2) * ((InOutBackOvershoot + 1) * (2 * x - 2) + InOutBackOvershoot) + 2) / 2);
                case Ease.OutQuad:
                    return (float)(1 - (1 - x) * (1 - x));
                default:
                    return t;
            }
        }
    }
}
