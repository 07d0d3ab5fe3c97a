/*
 * Prints every part that InnovatorPartEntityService.ReadList returns; when an id is given as the
 * first argument, it also looks that id up with ReadItem and prints the part, or a line saying no
 * part has it.
 */
using System;
using InnovatorPartBdc.BdcModel1;

namespace InnovatorPartBdc.Example{
    public class Program
    {
        public static void Main(string[] args)
        {
            Console.WriteLine("ReadList():");
            foreach (var part in InnovatorPartEntityService.ReadList())
                Print(part);

            if (args.Length == 0)
                return;
            Console.WriteLine($"ReadItem(\"{args[0]}\"):");
            var found = InnovatorPartEntityService.ReadItem(args[0]);
            if (found == null)
                Console.WriteLine($"  no part has the id {args[0]}");
            else
                Print(found);
        }

        private static void Print(InnovatorPartEntity part)
        {
            Console.WriteLine($"  {part.Id}  {part.ItemNumber}  {part.Name}  rev {part.Revision}  {part.State}  cost {part.Cost}");
        }
    }
}
