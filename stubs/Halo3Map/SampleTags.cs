// Two sample tag classes (plugins) for the stand-in map library, read from stubs/sample.map.
using Halo3Map.Data;

namespace Halo3Map.Plugins
{
    public enum Trigger : byte { Single, Burst, Automatic }

    public enum Team : short { Neutral, Red, Blue }

    public enum Impact : int { Bounce, Stick, Detonate }

    public enum Guidance : long { None, Heat, Laser }

    public class Weapon : H3Tag
    {
        public override string TagType { get { return "weap"; } }
        public override string Version { get { return "1.2"; } }
        public override string Author { get { return "MetaEditor samples"; } }

        public string Display_Name = "";
        public char Grade;
        public char[] Code = new char[0];
        public byte Magazines;
        public short Rounds;
        public ushort Heat_Limit;
        public int Damage;
        public uint Price;
        public float Rate_Of_Fire;
        public double Range;
        public Trigger Trigger_Mode;
        public StringID Fire_Sound;
        public Bitmask8 Weapon_Flags = new Bitmask8("Two Handed", "Zoom", "Melee", "Silent");
        public H3Reflexive<Attachment> Attachments = new H3Reflexive<Attachment>();
        public H3Reflexive<Barrel> Barrels = new H3Reflexive<Barrel>();
        public TagReference Projectile;
    }

    public class Attachment
    {
        public string Marker = "";
    }

    public class Barrel
    {
        public string Name = "";
        public float Spread;
        public short Rounds_Per_Shot;
        public StringID Sound;
        public H3Reflexive<FiringMode> Modes = new H3Reflexive<FiringMode>();
    }

    public class FiringMode
    {
        public string Title = "";
        public int Burst;
    }

    public class Projectile : H3Tag
    {
        public override string TagType { get { return "proj"; } }
        public override string Version { get { return "0.9"; } }
        public override string Author { get { return "MetaEditor samples"; } }

        public StringID Sound;
        public long Lifetime_Ticks;
        public ulong Seed;
        public Team Team;
        public Impact Impact;
        public Guidance Guidance;
        public Bitmask16 Collision = new Bitmask16("Walls", "Units", "Water");
        public Bitmask32 Effects = new Bitmask32("Trail", "Glow", "Smoke", "Sparks");
    }
}
