/*
 * Declares empty Lead, LeadTarget and Log classes with no members.
 */
namespace Obsalin
{
    public class Lead { }

    public class LeadTarget { }

    public class Log { }
}
