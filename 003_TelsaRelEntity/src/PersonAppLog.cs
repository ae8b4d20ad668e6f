/*
 * Defines a log entry that links an app user reference, a nullable byte log type and a message.
 */
using System;

namespace TelsaRel.Entity {
public class PersonAppLog {

			public int Id { get; set; }
			public int? PersonAppUserRef { get; set; }
			public byte? LogType { get; set; }
			public string msg { get; set; }
			public DateTime? CreationDate { get; set; }
	
	}

}
