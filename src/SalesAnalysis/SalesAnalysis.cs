/// <summary>
/// Reads item records and sales records from two text files in one fixed folder, echoes their
/// fields, then prints an item table, a sales table, per-day totals, each item's remaining stock,
/// and finally prompts for an item code. All state lives in static Primitive fields that the single
/// long _Main shares, so its sections must run in order. The record counts kept in line1 and line2
/// by the two loading loops bound every later loop, and the per-item "temp" stock copy must exist
/// before the balance pass reads it. In each file the first line gives the record count, and every
/// later line is stored whole as one record whose fields are then read by key.
/// </summary>
sealed class _SmallBasicProgram
{
	/// <summary>
	/// Folder prefix that each file name is appended to. It is set again before the sales file is
	/// read, with the same value.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive filepath;
	private static Microsoft.SmallBasic.Library.Primitive readfile_itemdata;
	private static Microsoft.SmallBasic.Library.Primitive i;
	/// <summary>
	/// Index of the last item record loaded. After the first loading loop it equals the item count,
	/// and every later loop over itemdata stops at this value.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive line1;
	/// <summary>
	/// One-based array of item records, one per file line after the count line. Each record is read
	/// by the keys itemName, itemCode, stockQty and priceUnit, and the key temp is added later as a
	/// working copy of stockQty.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive itemdata;
	private static Microsoft.SmallBasic.Library.Primitive readfile_salesdata;
	/// <summary>
	/// Index of the last sales record loaded. After the second loading loop it equals the sales
	/// count, and it bounds every loop over salesdata.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive line2;
	/// <summary>
	/// One-based array of sales records read by salesDate, itemCode and salesQty. The balance pass
	/// adds a balance key holding the item's stock left after that sale.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive salesdata;
	private static Microsoft.SmallBasic.Library.Primitive x;
	/// <summary>
	/// Keyed by day number. Each entry holds "daily", the quantity sold that day, and "priceDaily",
	/// that day's revenue, which is quantity times unit price summed over the day's sales.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive total;
	/// <summary>
	/// Current day number during the daily-total pass. It starts at 0 and rises by one each time
	/// the sales date changes.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive d;
	private static Microsoft.SmallBasic.Library.Primitive j;
	/// <summary>
	/// Maps each day number to the date that opened it, so the next record's date can be compared
	/// with the current day's date.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive day;
	/// <summary>
	/// List of distinct item codes, each with the stock balance and date taken from that code's
	/// last sale. Index 0 is a seed entry, and real entries start at 1.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive change;
	/// <summary>
	/// Count of real entries in change, which is also the index of the last one added.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive c;
	/// <summary>
	/// Scan index used to search change for an item code.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive g;
	private static Microsoft.SmallBasic.Library.Primitive option;
	/// <summary>
	/// Runs every section once, top to bottom. Later sections read arrays and counts built by
	/// earlier ones, so the sections cannot be reordered without breaking those dependencies.
	/// </summary>
	internal static void _Main()
	{
		// Opens the Small Basic runtime session that EndProgram closes at the end of this method.
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		filepath = ((Microsoft.SmallBasic.Library.Primitive)"C:\\JDOE\\Small Basic\\Final");
		readfile_itemdata = Microsoft.SmallBasic.Library.File.ReadContents(((Microsoft.SmallBasic.Library.Primitive)(filepath + ((Microsoft.SmallBasic.Library.Primitive)"\\ ITEMDATA.txt"))));
		i = ((Microsoft.SmallBasic.Library.Primitive)1d);
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= Microsoft.SmallBasic.Library.File.ReadLine(((Microsoft.SmallBasic.Library.Primitive)(filepath + ((Microsoft.SmallBasic.Library.Primitive)"\\ITEMDATA.txt"))), ((Microsoft.SmallBasic.Library.Primitive)1d)))))
			{
				break;
			}
			// Recorded on every pass, so the value left after the loop is the last index loaded,
			// which is the item count.
			line1 = i;
			itemdata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.File.ReadLine(((Microsoft.SmallBasic.Library.Primitive)(filepath + ((Microsoft.SmallBasic.Library.Primitive)"\\ITEMDATA.txt"))), ((Microsoft.SmallBasic.Library.Primitive)(i + ((Microsoft.SmallBasic.Library.Primitive)1d)))))), itemdata, i);
			// Echoes the four item fields of the record just stored, one per output line.
			Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"itemName")))));
			Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"itemCode")))));
			Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"stockQty")))));
			Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"priceUnit")))));
			i += ((Microsoft.SmallBasic.Library.Primitive)1d);
		}
		filepath = ((Microsoft.SmallBasic.Library.Primitive)"C:\\JDOE\\Small Basic\\Final");
		readfile_salesdata = Microsoft.SmallBasic.Library.File.ReadContents(((Microsoft.SmallBasic.Library.Primitive)(filepath + ((Microsoft.SmallBasic.Library.Primitive)"\\SALESDATA.txt"))));
		i = ((Microsoft.SmallBasic.Library.Primitive)1d);
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= Microsoft.SmallBasic.Library.File.ReadLine(((Microsoft.SmallBasic.Library.Primitive)(filepath + ((Microsoft.SmallBasic.Library.Primitive)"\\SALESDATA.txt"))), ((Microsoft.SmallBasic.Library.Primitive)1d)))))
			{
				break;
			}
			// Ends equal to the sales count, which bounds all later passes over salesdata.
			line2 = i;
			salesdata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.File.ReadLine(((Microsoft.SmallBasic.Library.Primitive)(filepath + ((Microsoft.SmallBasic.Library.Primitive)"\\SALESDATA.txt"))), ((Microsoft.SmallBasic.Library.Primitive)(i + ((Microsoft.SmallBasic.Library.Primitive)1d)))))), salesdata, i);
			// Echoes the date, code and quantity of the sale just stored.
			Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, i), ((Microsoft.SmallBasic.Library.Primitive)"salesDate")))));
			Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, i), ((Microsoft.SmallBasic.Library.Primitive)"itemCode")))));
			Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, i), ((Microsoft.SmallBasic.Library.Primitive)"salesQty")))));
			i += ((Microsoft.SmallBasic.Library.Primitive)1d);
		}
		// Item table. Rows come out in the order they were read from the file.
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)" Question B (Sorting Item Code)"));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)""));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)" | ItemName | ItemCode | StockQty | PriceUnit |"));
		i = ((Microsoft.SmallBasic.Library.Primitive)1d);
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= line1)))
			{
				break;
			}
			// Builds each row from fixed separator strings with set spacing, so the columns line
			// up only when the values have similar widths.
			Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(" | " + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"itemName")))) + ((Microsoft.SmallBasic.Library.Primitive)"     | "))) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"itemCode")))) + ((Microsoft.SmallBasic.Library.Primitive)"     | "))) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"stockQty")))) + ((Microsoft.SmallBasic.Library.Primitive)"      | "))) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"priceUnit")))) + ((Microsoft.SmallBasic.Library.Primitive)"      | "))));
			i += ((Microsoft.SmallBasic.Library.Primitive)1d);
		}
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)""));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)" Question C (Sorting Date)"));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)""));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)" | SalesDate | ItemCode   | SalesQty   |"));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)" |___________|____________|____________|"));
		// Sales table, printed in file order for indices 1 through line2.
		x = ((Microsoft.SmallBasic.Library.Primitive)1d);
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= line2)))
			{
				break;
			}
			Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(" | " + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, x), ((Microsoft.SmallBasic.Library.Primitive)"salesDate")))) + ((Microsoft.SmallBasic.Library.Primitive)"  | "))) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, x), ((Microsoft.SmallBasic.Library.Primitive)"itemCode")))) + ((Microsoft.SmallBasic.Library.Primitive)"       | "))) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, x), ((Microsoft.SmallBasic.Library.Primitive)"salesQty")))) + ((Microsoft.SmallBasic.Library.Primitive)"          | "))));
			x += ((Microsoft.SmallBasic.Library.Primitive)1d);
		}
		// Resets the accumulators. Because d starts at 0 and day has no entry at 0, the first sale
		// always differs from day[0] and opens day 1.
		total = ((Microsoft.SmallBasic.Library.Primitive)0d);
		d = ((Microsoft.SmallBasic.Library.Primitive)0d);
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)""));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)" Question D"));
		j = ((Microsoft.SmallBasic.Library.Primitive)1d);
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((j <= line2)))
			{
				break;
			}
			// Starts a new day whenever this sale's date differs from the current day's date. A
			// day is therefore a run of consecutive records with the same date, not a distinct
			// date. For example, dates A, A, B, A give day numbers 1, 1, 2, 3.
			if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(day, d) != Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"salesDate"))))))
			{
				d += ((Microsoft.SmallBasic.Library.Primitive)1d);
			}
			// Stores this sale's date as the current day's date, so the next record is compared
			// with it.
			day = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"salesDate")))), day, d);
			// Adds this sale's quantity to the day's "daily" count. Small Basic arithmetic treats
			// the empty first value as 0.
			total = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(total, d), ((Microsoft.SmallBasic.Library.Primitive)"daily")) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"salesQty")))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(total, d), ((Microsoft.SmallBasic.Library.Primitive)"daily")))), total, d);
			// Looks up every item whose code matches this sale and adds quantity times unit price
			// to the day's revenue. For example, a quantity of 2 at a unit price of 3.5 adds 7. A
			// sale matching no item adds nothing, and a code shared by two items adds once for
			// each of them.
			i = ((Microsoft.SmallBasic.Library.Primitive)1d);
			while (true) {
				if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= line1)))
				{
					break;
				}
				if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"itemcode")) == Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"itemCode"))))))
				{
					total = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(total, d), ((Microsoft.SmallBasic.Library.Primitive)"priceDaily")) + ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"salesQty")) * Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"priceUnit")))))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(total, d), ((Microsoft.SmallBasic.Library.Primitive)"priceDaily")))), total, d);
				}
				i += ((Microsoft.SmallBasic.Library.Primitive)1d);
			}
			j += ((Microsoft.SmallBasic.Library.Primitive)1d);
		}
		// Prints one line for each day number from 1 to d. It shows the day number, not the date,
		// followed by that day's revenue and quantity.
		x = ((Microsoft.SmallBasic.Library.Primitive)1d);
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= d)))
			{
				break;
			}
			Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(" In day " + x)) + ((Microsoft.SmallBasic.Library.Primitive)" , total sales is RM"))) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(total, x), ((Microsoft.SmallBasic.Library.Primitive)"priceDaily"))))) + ((Microsoft.SmallBasic.Library.Primitive)" with total item sales ")) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(total, x), ((Microsoft.SmallBasic.Library.Primitive)"daily")))) + ((Microsoft.SmallBasic.Library.Primitive)" item"))));
			x += ((Microsoft.SmallBasic.Library.Primitive)1d);
		}
		// Replaces any earlier contents of change before the distinct-item list is rebuilt below.
		change = ((Microsoft.SmallBasic.Library.Primitive)0d);
		// Copies stockQty into a working field, temp, so the sales pass can count stock down while
		// the original stockQty stays unchanged.
		i = ((Microsoft.SmallBasic.Library.Primitive)1d);
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= line1)))
			{
				break;
			}
			itemdata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"stockQty")))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"temp")))), itemdata, i);
			i += ((Microsoft.SmallBasic.Library.Primitive)1d);
		}
		// Walks the sales in file order. Each sale that matches an item subtracts its quantity
		// from that item's temp, and the sale stores the stock left after it. For example, a stock
		// of 10 with sales of 3 and then 4 gives balances of 7 and 3, and leaves temp at 3.
		j = ((Microsoft.SmallBasic.Library.Primitive)1d);
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((j <= line2)))
			{
				break;
			}
			i = ((Microsoft.SmallBasic.Library.Primitive)1d);
			while (true) {
				if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= line1)))
				{
					break;
				}
				if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"itemcode")) == Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"itemCode"))))))
				{
					// Three steps that must run in this order: copy the current stock into
					// balance, subtract this sale's quantity, then write the result back to temp
					// so the next sale of the same item starts from it.
					salesdata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"temp")))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"balance")))), salesdata, j);
					salesdata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"balance")) - Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"salesQty")))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"balance")))), salesdata, j);
					itemdata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"balance")))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"temp")))), itemdata, i);
				}
				i += ((Microsoft.SmallBasic.Library.Primitive)1d);
			}
			j += ((Microsoft.SmallBasic.Library.Primitive)1d);
		}
		// Seeds entry 0 with an item code of 0 and sets the count of real entries to zero. The
		// first distinct code found is stored at index 1.
		c = ((Microsoft.SmallBasic.Library.Primitive)0d);
		change = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)0d), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(change, c), ((Microsoft.SmallBasic.Library.Primitive)"itemCode")))), change, c);
		// Walks the sales from last to first. The first record met for each item code is therefore
		// its latest sale, and that sale's balance is the item's final stock.
		j = line2;
		while (true) {
			// With a step of -1 the first branch always applies, so the loop keeps running while j
			// is at least 1 and stops once it drops below.
			Microsoft.SmallBasic.Library.Primitive a = j;
			Microsoft.SmallBasic.Library.Primitive b = ((Microsoft.SmallBasic.Library.Primitive)1d);
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((-((Microsoft.SmallBasic.Library.Primitive)1d) < ((Microsoft.SmallBasic.Library.Primitive)0d))))
			{
				if ((!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a >= b))))
				{
					break;
				}
			}
			else if ((!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a <= b))))
			{
				break;
			}
			// Searches change for this sale's item code. Indices past c are empty, so scanning up
			// to line2 only adds passes that cannot match a real code.
			g = ((Microsoft.SmallBasic.Library.Primitive)1d);
			bool found = false;
			while (true) {
				if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((g <= line2)))
				{
					break;
				}
				if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(change, g), ((Microsoft.SmallBasic.Library.Primitive)"itemCode")) == Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"itemCode"))))))
				{
					found = true;
					break;
				}
				g += ((Microsoft.SmallBasic.Library.Primitive)1d);
			}
			// A code not already listed is appended with its balance and sale date. Later and
			// older sales of the same code are skipped, so only the latest balance is kept.
			if (!found)
			{
				c += ((Microsoft.SmallBasic.Library.Primitive)1d);
				change = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"itemCode")))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(change, c), ((Microsoft.SmallBasic.Library.Primitive)"itemCode")))), change, c);
				change = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"balance")))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(change, c), ((Microsoft.SmallBasic.Library.Primitive)"balance")))), change, c);
				change = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(salesdata, j), ((Microsoft.SmallBasic.Library.Primitive)"SalesDate")))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(change, c), ((Microsoft.SmallBasic.Library.Primitive)"SalesDate")))), change, c);
			}
			j += -((Microsoft.SmallBasic.Library.Primitive)1d);
		}
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)""));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)" QUESTION E"));
		// For entries 1 through line1 of change, finds the item with the same code and prints its
		// name, code and final balance. The loop is bounded by the item count, not by c.
		x = ((Microsoft.SmallBasic.Library.Primitive)1d);
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= line1)))
			{
				break;
			}
			i = ((Microsoft.SmallBasic.Library.Primitive)1d);
			while (true) {
				if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= line1)))
				{
					break;
				}
				if ((Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(change, x), ((Microsoft.SmallBasic.Library.Primitive)"itemCode")) == Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"itemCode"))))))
				{
					// Prints in the form name(code) has balance of N.
					Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(" " + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(itemdata, i), ((Microsoft.SmallBasic.Library.Primitive)"itemName")))) + ((Microsoft.SmallBasic.Library.Primitive)"("))) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(change, x), ((Microsoft.SmallBasic.Library.Primitive)"itemCode")))) + ((Microsoft.SmallBasic.Library.Primitive)") has balance of "))) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(change, x), ((Microsoft.SmallBasic.Library.Primitive)"balance")))));
				}
				i += ((Microsoft.SmallBasic.Library.Primitive)1d);
			}
			x += ((Microsoft.SmallBasic.Library.Primitive)1d);
		}
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)""));
		Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)"Question F "));
		// Prompts for an item code. Read waits until Enter is pressed and returns the typed text,
		// which is stored in option.
		Microsoft.SmallBasic.Library.TextWindow.Write(((Microsoft.SmallBasic.Library.Primitive)" Enter Item Code : "));
		option = Microsoft.SmallBasic.Library.TextWindow.Read();
		// Keeps the console window open until a key is pressed, so the output can be read before
		// the program closes.
		Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
		// Closes the Small Basic runtime session opened by BeginProgram at the start of this
		// method.
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}
}
