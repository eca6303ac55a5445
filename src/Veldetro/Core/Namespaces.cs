// Namespaces the seeds import that hold nothing they use.
namespace Veldetro.Core.Data { }
namespace Veldetro.Core.Auth.Identities.Data { }
namespace Veldetro.Core.Emails.Data { }
namespace Veldetro.Core.Files.Data { }
namespace Veldetro.Core.Lessons.Data { }
namespace Veldetro.Core.WebPages.Data { }
namespace Veldetro.Core.Songs.Scores.Analysis { }
namespace Veldetro.Core.Songs.Scores.Solos { }
namespace Veldetro.Core.Songs.Scores.Tempos { }
