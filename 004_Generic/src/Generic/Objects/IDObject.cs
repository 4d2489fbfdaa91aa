/*
 * Pairs an ID with display text. ToString returns Display, so list controls holding these objects
 * show that text.
 */
using System;

namespace Generic.Objects
{
     public sealed  class IDObject
    {
         private Guid id;
         private string display;

         public Guid ID
         {
             get { return id; }
             set { id = value; }
         }
         public string Display
         {
             get { return display; }
             set { display = value; }
         }

         public override string ToString()
         {
             return Display;
         }
    }
   
}
