/*
 * Keeps a word in three forms, all set once in the constructor: as given, with marks stripped by
 * Dot.WithoutTeamim, and with points stripped by Dot.WithoutDots.
 */
namespace Hamqusharot
{
    class TanachMilla
    {
        public string WithTeamim { get; private set; }
        public string Dotted { get; private set; }
        public string NotDotted { get; private set; }

        public TanachMilla(string pDottedWithTeamim)
        {
            NotDotted = Dot.WithoutDots(pDottedWithTeamim);
            Dotted = Dot.WithoutTeamim(pDottedWithTeamim);
            WithTeamim = pDottedWithTeamim;
        }

    }

}
