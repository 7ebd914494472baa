/*
 * Gives speech command keywords value equality. Two keywords are equal when the language tag,
 * prefix and postfix all match, and the hash code mixes the same three strings, so equal keywords
 * hash alike. The class carries no DataContract attributes.
 */
using System;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
  public class SpeechCommandKeywordCollection : List<SpeechCommandKeyword> { }

  public class SpeechCommandKeyword
  {
    public string LanguageIETFTag { get; set; }
    public string Prefix { get; set; }
    public string Postfix { get; set; }

    public SpeechCommandKeyword (string languageIETFTag, String prefix, string postfix)
    {
      this.LanguageIETFTag = languageIETFTag;
      this.Prefix = prefix;
      this.Postfix = postfix;
    }

    public SpeechCommandKeyword ()
    {
    }

    public override bool Equals(object obj)
    {
      // If parameter is null return false.
      if (obj == null)
      {
        return false;
      }

      // If parameter cannot be cast to SpeechCommandKeyword return false.
      if ((this.GetType () != obj.GetType ()))
      {
        return false;
      }
      return Equals((SpeechCommandKeyword)obj);
    }

    /// <summary>
    /// Compares with string ==, which is ordinal and case-sensitive, so "en-US" and "en-us" differ.
    /// Two null members count as equal.
    /// </summary>
    public bool Equals(SpeechCommandKeyword obj)
    {
      // If parameter is null return false.
      if (obj == null)
      {
        return false;
      }

      // Return true if the fields match:
      return (this.LanguageIETFTag == obj.LanguageIETFTag) &&
             (this.Prefix == obj.Prefix) &&
             (this.Postfix == obj.Postfix);
    }

    /// <summary>
    /// Combines the three hashes as hash = hash * 397 ^ next, wrapping on overflow in the default
    /// unchecked context. A null part counts as 0, so an all-null keyword hashes to 0.
    /// </summary>
    public override int GetHashCode()
    {
      int hash = (LanguageIETFTag == null) ? 0 : LanguageIETFTag.GetHashCode ();
      hash = (hash * 397) ^ ((Prefix == null) ? 0 : Prefix.GetHashCode ());
      hash = (hash * 397) ^ ((Postfix == null) ? 0 : Postfix.GetHashCode ());
      return hash;
    }
  }
}
