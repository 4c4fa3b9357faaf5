using System;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>An entry of a template menu: its name, the template's ID and what a click runs.</summary>
    public class TemplateMenuItem
    {
        public TemplateMenuItem(string AName, int AID, EventHandler AClicked)
        {
            Name = AName;
            ID = AID;
            Clicked = AClicked;
        }

        public string Name { get; private set; }
        public int ID { get; private set; }
        public EventHandler Clicked { get; private set; }
    }
}
